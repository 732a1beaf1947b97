/*
 * A coroutine wait for a UnityWebRequest that ends when the request is done, when services are
 * shutting down, or when neither byte count has changed for networkTimeoutSeconds. This is an idle
 * timeout, not a limit on total time. Each keepWaiting poll refreshes the last-activity time and
 * reports rising download progress through DownloadProgressMonitor. After the wait, TimedOut tells
 * whether idleness ended it.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace TorneVik.Client.Services
{
    public class TimeOutYieldInstruction : CustomYieldInstruction
    {
        private readonly float _networkTimeoutSeconds;
        private readonly UnityWebRequest _unityWebRequest;
        private readonly float _startTime;

        private float _lastByteTime;
        private ulong _uploadedBytes;
        private ulong _downloadedBytes;
        private float _previousAnnouncedDownloadProgress;

        public TimeOutYieldInstruction(UnityWebRequest unityWebRequest, float networkTimeoutSeconds)
        {
            _unityWebRequest = unityWebRequest;
            _networkTimeoutSeconds = networkTimeoutSeconds;
            // Unscaled time ignores Time.timeScale, so pausing the game does not stretch the
            // timeout.
            _lastByteTime = Time.unscaledTime;
            _startTime = Time.unscaledTime;
        }

        public float TotalTime { get { return Time.unscaledTime - _startTime; } }

        public override bool keepWaiting
        {
            get
            {
                if (TorneVikServices.IsShuttingDown)
                {
                    // Shutdown ends the wait without setting TimedOut.
                    return false;
                }

                if (_unityWebRequest.isDone)
                {
                    return false;
                }

                var uploadedBytes = _unityWebRequest.uploadedBytes;
                if (uploadedBytes != _uploadedBytes)
                {
                    _uploadedBytes = uploadedBytes;
                    _lastByteTime = Time.unscaledTime;
                }

                var downloadedBytes = _unityWebRequest.downloadedBytes;
                if (downloadedBytes != _downloadedBytes)
                {
                    _downloadedBytes = downloadedBytes;
                    _lastByteTime = Time.unscaledTime;

                    var newProgress = _unityWebRequest.downloadProgress;
                    // Only strictly rising progress is reported, so repeats or drops produce no
                    // callback.
                    if (newProgress > _previousAnnouncedDownloadProgress)
                    {
                        if (DownloadProgressMonitor != null)
                        {
                            DownloadProgressMonitor(_unityWebRequest.downloadProgress);
                        }
                        _previousAnnouncedDownloadProgress = newProgress;
                    }
                }

                // E.g. with a 10 s timeout and the last byte at 5.0 s, a poll at 15.0 s gives 10
                // >= 10, so TimedOut becomes true and waiting stops.
                TimedOut = Time.unscaledTime - _lastByteTime >= _networkTimeoutSeconds;
                return !TimedOut;
            }
        }

        public System.Action<float> DownloadProgressMonitor { get; set; }

        public bool TimedOut { get; private set; }
    }
}
