using System;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// EventArgs to return when a network request finishes.
    /// </summary>
    public class NetworkRequestFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Payload may be longer than PayloadLength; consumers should read only PayloadLength
        /// bytes.
        /// </summary>
        public string RequestId { get; set; }
        public int PayloadLength { get; set; }
        public byte[] Payload { get; set; }
        public int SentLength { get; set; }
        /// <summary>
        /// Set when no bytes arrived within the timeout, as opposed to an HTTP error code.
        /// </summary>
        public bool TimedOut { get; set; }
        public int HttpStatusCode { get; set; }
    }

    /// <summary>
    /// EventArgs to return when a network request starts.
    /// </summary>
    public class NetworkRequestStartedEventArgs : EventArgs
    {
        /// <summary>
        /// The request is reported when it starts, before any response exists.
        /// </summary>
        public NetworkRequest Request { get; set; }
    }
}
