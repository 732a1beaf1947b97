namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A piece that cannot be matched and is brought down to a collector, which takes it off the
    /// board and counts it for the objectives. Its layer tells which kind of collectible it is.
    /// </summary>
    public class Collectible : BoardBaseObject
    {
        public void Collected()
        {
            if (IsDestroyed || GameBoard == null)
            {
                return;
            }

            RaiseCollectionEvent();
            --GameBoard.CollectibleCount;
            Matched();
        }
    }
}
