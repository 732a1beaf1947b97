// Stand-in for the BestHTTP client (BestHTTP): HTTPRequest, HTTPResponse, HTTPMethods, HTTPRequestStates and
// HTTPManager. Requests go out over .NET's HttpClient; their callbacks, progress reports and streamed
// fragments are handed to the game on the main thread, from the frame loop; those still in flight when the
// player quits are aborted. ConnectTimeout bounds the wait for the response headers, Timeout the whole request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    /// <summary>
    /// BestHTTP's HTTPMethods also names Merge and Options, which this stub lacks; each method here
    /// goes out as its name in upper case, so Patch is sent as PATCH.
    /// </summary>
    public enum HTTPMethods : byte
    {
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }

    public enum HTTPRequestStates
    {
        Initial,
        Queued,
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

    public sealed class HTTPRequest
    {
        private readonly OnRequestFinishedDelegate _callback;
        private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();
        private readonly object _lock = new object();

        private CancellationTokenSource _cancel;
        private HTTPResponse _response;
        private HTTPRequestStates? _result;
        private Exception _error;
        private int _downloaded;
        private int _downloadLength = -1;
        private int _reportedDownloaded;
        private bool _inCallback;
        private bool _abortedInCallback;

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            _callback = callback;
            ConnectTimeout = TimeSpan.FromSeconds(20);
            Timeout = TimeSpan.FromSeconds(60);
            StreamFragmentSize = 4 * 1024;
        }

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; private set; }
        public byte[] RawData { get; set; }
        public TimeSpan ConnectTimeout { get; set; }
        public TimeSpan Timeout { get; set; }

        /// <summary>Held; a failed request is not sent again by the client itself.</summary>
        public bool DisableRetry { get; set; }

        /// <summary>When set, the body is handed to the callback in fragments as it arrives.</summary>
        public bool UseStreaming { get; set; }
        public int StreamFragmentSize { get; set; }

        public HTTPRequestStates State { get; private set; }
        public Exception Exception { get; private set; }

        public event OnDownloadProgressDelegate OnProgress;

        public void AddHeader(string name, string value)
        {
            _headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void SetHeader(string name, string value)
        {
            _headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            AddHeader(name, value);
        }

        public HTTPRequest Send()
        {
            lock (_lock)
            {
                _result = null;
                _error = null;
                _response = null;
                _downloaded = 0;
                _downloadLength = -1;
                _reportedDownloaded = 0;
                _cancel = new CancellationTokenSource();
            }
            Exception = null;
            State = HTTPRequestStates.Processing;
            HTTPManager.Register(this);
            UnityEngine.Networking.WebRequestsInFlight.Begin(this);

            var message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Uri);
            if (RawData != null)
            {
                message.Content = new ByteArrayContent(RawData);
            }
            foreach (KeyValuePair<string, string> header in _headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            CancellationTokenSource cancel = _cancel;
            Task.Run(() => Run(message, cancel));
            return this;
        }

        /// <summary>
        /// Stops the request; its callback is then called once with the Aborted state, except when the
        /// request is aborted from inside its own callback.
        /// </summary>
        public void Abort()
        {
            if (State != HTTPRequestStates.Processing)
            {
                return;
            }
            State = HTTPRequestStates.Aborted;
            _abortedInCallback = _inCallback;
            lock (_lock)
            {
                _cancel.Cancel();
            }
        }

        private async Task Run(HttpRequestMessage message, CancellationTokenSource cancel)
        {
            using (message)
            using (var whole = CancellationTokenSource.CreateLinkedTokenSource(cancel.Token))
            using (var firstByte = CancellationTokenSource.CreateLinkedTokenSource(whole.Token))
            {
                whole.CancelAfter(Timeout);
                firstByte.CancelAfter(ConnectTimeout);
                HttpResponseMessage reply;
                try
                {
                    reply = await HTTPManager.Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, firstByte.Token);
                }
                catch (OperationCanceledException)
                {
                    Complete(cancel, cancel.IsCancellationRequested ? HTTPRequestStates.Aborted
                        : whole.IsCancellationRequested ? HTTPRequestStates.TimedOut : HTTPRequestStates.ConnectionTimedOut, null);
                    return;
                }
                catch (Exception e)
                {
                    Complete(cancel, HTTPRequestStates.Error, e);
                    return;
                }

                using (reply)
                {
                    try
                    {
                        var response = new HTTPResponse(reply);
                        lock (_lock)
                        {
                            if (_cancel != cancel)
                            {
                                return;
                            }
                            _response = response;
                            _downloadLength = (int)(reply.Content.Headers.ContentLength ?? -1);
                        }
                        await ReadBody(reply, response, whole.Token);
                        Complete(cancel, HTTPRequestStates.Finished, null);
                    }
                    catch (OperationCanceledException)
                    {
                        Complete(cancel, cancel.IsCancellationRequested ? HTTPRequestStates.Aborted : HTTPRequestStates.TimedOut, null);
                    }
                    catch (Exception e)
                    {
                        Complete(cancel, HTTPRequestStates.Error, e);
                    }
                }
            }
        }

        private async Task ReadBody(HttpResponseMessage reply, HTTPResponse response, CancellationToken token)
        {
            using (Stream body = await reply.Content.ReadAsStreamAsync(token))
            {
                var data = new MemoryStream();
                var fragment = new MemoryStream();
                byte[] buffer = new byte[Math.Max(StreamFragmentSize, 1024)];
                int read;
                while ((read = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                {
                    if (UseStreaming)
                    {
                        fragment.Write(buffer, 0, read);
                        if (fragment.Length >= StreamFragmentSize)
                        {
                            response.AddFragment(fragment.ToArray());
                            fragment.SetLength(0);
                        }
                    }
                    else
                    {
                        data.Write(buffer, 0, read);
                    }
                    lock (_lock)
                    {
                        _downloaded += read;
                    }
                }
                if (UseStreaming && fragment.Length > 0)
                {
                    response.AddFragment(fragment.ToArray());
                }
                if (!UseStreaming)
                {
                    response.Data = data.ToArray();
                }
            }
        }

        private void Complete(CancellationTokenSource run, HTTPRequestStates state, Exception error)
        {
            lock (_lock)
            {
                if (_cancel != run)
                {
                    return;
                }
                _result = state;
                _error = error;
                if (state != HTTPRequestStates.Finished)
                {
                    _response = null;
                }
            }
            UnityEngine.Networking.WebRequestsInFlight.End(this);
        }

        /// <summary>Called on the main thread each frame; returns true once the request is done.</summary>
        internal bool Poll()
        {
            HTTPRequestStates? result;
            HTTPResponse response;
            int downloaded, length;
            lock (_lock)
            {
                result = _result;
                response = _response;
                downloaded = _downloaded;
                length = _downloadLength;
            }

            if (downloaded != _reportedDownloaded)
            {
                _reportedDownloaded = downloaded;
                if (OnProgress != null)
                {
                    OnProgress(this, downloaded, length);
                }
            }

            if (result == null)
            {
                if (UseStreaming && response != null && response.HasNewFragments && State == HTTPRequestStates.Processing)
                {
                    CallCallback(response);
                }
                return false;
            }

            if (State != HTTPRequestStates.Aborted)
            {
                State = result.Value;
            }
            Exception = _error;
            if (response != null && UseStreaming)
            {
                response.IsStreamingFinished = true;
            }
            if (!_abortedInCallback)
            {
                CallCallback(State == HTTPRequestStates.Finished ? response : null);
            }
            _abortedInCallback = false;
            return true;
        }

        private void CallCallback(HTTPResponse response)
        {
            if (_callback == null)
            {
                return;
            }
            _inCallback = true;
            try
            {
                _callback(this, response);
            }
            finally
            {
                _inCallback = false;
            }
        }
    }

    public static class HTTPManager
    {
        private static readonly List<HTTPRequest> Active = new List<HTTPRequest>();
        private static HttpClient _client;
        private static HTTPUpdateDelegator _updater;

        /// <summary>How long an idle connection is kept open for reuse.</summary>
        public static TimeSpan MaxConnectionIdleTime { get; set; } = TimeSpan.FromSeconds(20);

        internal static HttpClient Client
        {
            get
            {
                if (_client == null)
                {
                    // MaxConnectionIdleTime is read only here, when the shared client is first
                    // built, so setting it after the first request changes nothing in this stub,
                    // while BestHTTP applies the current value to its connections as they sit
                    // idle.
                    var handler = new SocketsHttpHandler { PooledConnectionIdleTimeout = MaxConnectionIdleTime };
                    _client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
                }
                return _client;
            }
        }

        internal static void Register(HTTPRequest request)
        {
            if (_updater == null)
            {
                GameObject host = new GameObject("HTTP Update Delegator");
                UnityEngine.Object.DontDestroyOnLoad(host);
                _updater = host.AddComponent<HTTPUpdateDelegator>();
            }
            if (!Active.Contains(request))
            {
                Active.Add(request);
            }
        }

        internal static void OnUpdate()
        {
            foreach (HTTPRequest request in Active.ToArray())
            {
                if (request.Poll())
                {
                    Active.Remove(request);
                }
            }
        }

        /// <summary>The player quits: the requests in flight are aborted, and none calls back into a later run.</summary>
        internal static void OnQuit()
        {
            foreach (HTTPRequest request in Active)
            {
                request.Abort();
            }
            Active.Clear();
        }
    }

    /// <summary>Hands finished requests to the game from the frame loop.</summary>
    internal class HTTPUpdateDelegator : MonoBehaviour
    {
        private void Update()
        {
            HTTPManager.OnUpdate();
        }

        private void OnDestroy()
        {
            HTTPManager.OnQuit();
        }
    }
}
