using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A move on the board: the pieces that move and the way each goes, the pieces they match
    /// with (receivers), the pieces next to the match, and what the move creates or sets off.
    /// A swap of two bonus pieces (a combo) has both pieces as movers.
    /// </summary>
    public class BoardMoveData
    {
        public BoardMoveData()
        {
            Movers = new List<BoardBaseObject>();
            MoveSides = new List<Gravity>();
            Receivers = new List<BoardBaseObject>();
            AffectedNeighbors = new List<BoardBaseObject>();
        }

        /// <summary>
        /// A move given in full, such as a tutorial's hint.
        /// </summary>
        public BoardMoveData(List<BoardBaseObject> movers, List<Gravity> moveSides, List<BoardBaseObject> receivers) : this()
        {
            Movers.AddRange(movers);
            MoveSides.AddRange(moveSides);
            Receivers.AddRange(receivers);
        }

        public List<BoardBaseObject> Movers { get; private set; }

        public List<Gravity> MoveSides { get; private set; }

        public List<BoardBaseObject> Receivers { get; private set; }

        public List<BoardBaseObject> AffectedNeighbors { get; private set; }

        public BonusInfo CreatedBonus { get; set; }

        /// <summary>
        /// The move takes a bonus piece, which sets it off.
        /// </summary>
        public bool BonusBroken { get; set; }
    }
}
