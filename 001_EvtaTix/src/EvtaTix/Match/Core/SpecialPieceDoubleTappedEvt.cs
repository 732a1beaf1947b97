/*
 * A GameEvent subclass that carries one board object in SpecialPiece.
 */
namespace EvtaTix.Match.Core
{
    public class SpecialPieceDoubleTappedEvt : GameEvent
    {
        public BoardBaseObject SpecialPiece { get; set; }
    }
}
