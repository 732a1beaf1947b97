namespace Helpshift {
    /// <summary>
    /// Identify and call sdk methods requested by the worker classes
    /// </summary>
    public interface IWorkerMethodDispacther {
        /// <summary>
        /// The call is selected by the methodIdentifier and api strings, with args passed
        /// positionally.
        /// </summary>
        void resolveAndCallApi(string methodIdentifier,string api,object[] args);
    }
}
