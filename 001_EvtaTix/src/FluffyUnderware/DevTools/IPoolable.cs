namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Interface for items that can go in a pool
    /// </summary>
    public interface IPoolable
    {
        /// <summary>
        /// Is called when the item gets pushed into the pool
        /// </summary>
        void OnBeforePush();
        /// <summary>
        /// Is called when the item gets popped from the pool
        /// </summary>
        void OnAfterPop();
    }

}
