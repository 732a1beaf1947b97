using System;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Event for tracking progress of raw content download.
    /// </summary>
    public class DownloadRawContentProgressEvent : IDomainEvent
    {
        /// <summary>
        /// Typed as object so any download item can be reported.
        /// </summary>
        public object ItemBeingDownloaded { get; set; }
        public long DownloadSizeInBytes { get; set; }
        /// <summary>
        /// Fraction as reported by the download progress of UnityWebRequest.
        /// </summary>
        public float Progress { get; set; }
    }
}
