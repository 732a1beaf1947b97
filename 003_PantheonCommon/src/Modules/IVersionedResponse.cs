namespace Pantheon.Common.Modules
{
    /// <summary>
    /// Versioned response for config list consumption
    /// </summary>
    public interface IVersionedResponse
    {
        /// <summary>
        /// Version lets a client skip config it already holds.
        /// </summary>
        string Version { get; set; }
    }
}
