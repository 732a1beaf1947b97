/*
 * Times network requests by hooking the start and finish events of NetworkService and keeping one
 * timer per request id in a shared static dictionary. A start stores the request with its start
 * time. A finish looks that timer up, writes the method name, elapsed seconds and payload bytes to
 * the Unity log and, if asked, appends a tab-separated row to a file. The timer is then dropped.
 * Install must run before the requests to be timed, and each call adds another pair of handlers.
 */
namespace Pantheon.TorneVikIntegration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using TorneVik.Client.Services;
    using UnityEngine;

    public class SimpleHttpMonitor
    {
        public class MonitoredNetworkRequest
        {
            internal MonitoredNetworkRequest(NetworkRequest request)
            {
                this.Request = request;
                this.StartTime = DateTime.Now;
            }

            internal NetworkRequest Request { get; set; }
            internal DateTime StartTime { get; private set; }

            /// <summary>
            /// Recomputed against the clock on every read, so the two reads on a finish can differ
            /// slightly.
            /// </summary>
            internal double Elapsed
            {
                get { return DateTime.Now.Subtract(this.StartTime).TotalSeconds; }
            }
        }

        /// <summary>
        /// Entries live from a request's start event until its finish event removes them.
        /// </summary>
        static Dictionary<string, MonitoredNetworkRequest> _timers = new Dictionary<string, MonitoredNetworkRequest>();

        private static readonly string _logFilename = Path.Combine(Application.persistentDataPath, "RequestsLog.tsv");

        public static void Install(bool logToFile = false)
        {
            if (logToFile)
            {
                // A file log starts fresh each install: the old file goes and a header row is
                // written first.
                if (File.Exists(_logFilename))
                {
                    File.Delete(_logFilename);
                }
                File.AppendAllText(_logFilename, "Route\tRoundtrip Time\tBytes Received\n");
            }

            NetworkService.NetworkRequestStarted += (args) =>
            {
                _timers[args.Request.Id] = new MonitoredNetworkRequest(args.Request);
            };
            NetworkService.NetworkRequestFinished += (args) =>
            {
                MonitoredNetworkRequest origRequest = null;
                // A finish with no stored start, such as a request begun before Install, only
                // warns and is not timed.
                if (!_timers.TryGetValue(args.RequestId, out origRequest))
                {
                    Debug.LogWarning("Failed to find timer for NewRelic HTTP request, won't be able to track...");
                    return;
                }

                var trackingMessage = $"HTTP MONITOR: Request {origRequest.Request.MethodName} completed in {origRequest.Elapsed:n2} seconds receiving {args.PayloadLength:n0} bytes";
                Debug.Log(trackingMessage);

                if (logToFile)
                {
                    File.AppendAllText(_logFilename, $"{origRequest.Request.MethodName}\t{origRequest.Elapsed:n2}\t{args.PayloadLength:n0}\n");
                }

                // Removing the entry keeps the dictionary from growing with every completed
                // request.
                _timers.Remove(args.RequestId);
            };
        }
    }
}
