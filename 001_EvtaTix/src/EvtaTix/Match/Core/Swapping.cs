/*
 * Performs the swap stored on the board manager. It moves to Matching if CurrentMatches is set
 * once the swap completes. It returns to Matchable otherwise, or if the swap could not start.
 */
namespace EvtaTix.Match.Core
{
    using Prime31.StateKit;

    public class Swapping : SKState<BoardManager>
    {
        public override void begin()
        {
            bool success = this._context.SwapTwoObjects(this._context.SwappingObject1, this._context.SwappingObject2, this.OnSwapComplete);
            if (!success)
            {
                this._machine.changeState<Matchable>();
            }
        }

        public override void update(float deltaTime)
        {
        }

        private void OnSwapComplete()
        {
            if (this._context.CurrentMatches != null)
            {
                this._machine.changeState<Matching>();
            }
            else
            {
                this._machine.changeState<Matchable>();
            }
        }
    }
}
