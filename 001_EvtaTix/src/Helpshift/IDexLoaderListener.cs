namespace Helpshift {
    /// <summary>
    /// Interface implmented by caller to listen for Dex Load success/failure.
    /// </summary>
    public interface IDexLoaderListener {
        /// <summary>
        /// Called when the dex has been loaded.
        /// </summary>
        void onDexLoaded();
    }
}
