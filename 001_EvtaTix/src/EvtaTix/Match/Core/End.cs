/*
 * Board state with no per-frame work and no transitions of its own.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;

    public class End : SKState<BoardManager>
    {
        public override void update(float deltaTime)
        {
        }
    }
}
