// Stand-in for the Unity engine's web requests (UnityEngine.Networking.UnityWebRequest, its download and
// upload handlers, UnityEngine.WWW and WWWForm): real HTTP through .NET's HttpClient. A download handler
// is fed as the body arrives (ReceiveContentLength first, then ReceiveData chunk by chunk, then
// CompleteContent), on the request's own thread; isDone turns true after that. WebRequestsInFlight keeps the
// frame loop's game time to the real time a reply takes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

// BestHTTP's stand-in enters its requests in WebRequestsInFlight.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Plugins")]

namespace UnityEngine.Networking
{
    /// <summary>
    /// The web requests in flight (UnityWebRequest and WWW here, BestHTTP's stand-in), each with the real time and
    /// the game time it was sent at. A frame does not start while its game time would run more than Lead ahead of
    /// the real time a request in flight has taken, so that the game's network timeouts, counted in game time, give
    /// a reply its real time however fast frames run; the host's waits do not count the frames spent on a reply. A
    /// request in flight for longer than the game waits for any reply holds nothing back.
    /// </summary>
    internal static class WebRequestsInFlight
    {
        private const double Lead = 1.0;
        private const double LongestWait = 30.0;

        private static readonly Stopwatch Clock = Stopwatch.StartNew();
        private static readonly Dictionary<object, (double real, double game)> Sent = new Dictionary<object, (double, double)>();

        internal static void Begin(object request)
        {
            lock (Sent) Sent[request] = (Clock.Elapsed.TotalSeconds, Engine.UnscaledTime);
        }

        internal static void End(object request)
        {
            lock (Sent)
            {
                Sent.Remove(request);
                Monitor.PulseAll(Sent);
            }
        }

        /// <summary>Whether a reply is awaited (a request in flight for less than the longest wait).</summary>
        internal static bool Waiting
        {
            get
            {
                double now = Clock.Elapsed.TotalSeconds;
                lock (Sent) return Sent.Values.Any(sent => now - sent.real < LongestWait);
            }
        }

        /// <summary>Waits until a frame may run to this game time, or no request in flight holds it back.</summary>
        internal static void Hold(double gameTime)
        {
            lock (Sent)
            {
                double over;
                while ((over = gameTime - Limit(Clock.Elapsed.TotalSeconds)) > 0)
                    Monitor.Wait(Sent, TimeSpan.FromSeconds(over));
            }
        }

        // The game time a frame may reach now: for each request awaited, the game time it was sent at, the real
        // time since and Lead; the least of these.
        private static double Limit(double now)
        {
            double limit = double.MaxValue;
            foreach (var sent in Sent.Values)
                if (now - sent.real < LongestWait) limit = Math.Min(limit, sent.game + now - sent.real + Lead);
            return limit;
        }
    }

    public class DownloadHandler : IDisposable
    {
        internal volatile bool _isDone;

        public bool isDone { get { return _isDone; } }
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return null; }
        protected virtual string GetText()
        {
            byte[] bytes = GetData();
            return bytes != null ? Encoding.UTF8.GetString(bytes) : null;
        }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }
        protected virtual float GetProgress() { return 0f; }

        internal virtual int ChunkSize { get { return 64 * 1024; } }
        internal virtual byte[] ChunkBuffer(int size) { return new byte[size]; }
        internal bool Receive(byte[] chunk, int length) { return ReceiveData(chunk, length); }
        internal void ContentLength(int length) { ReceiveContentLength(length); }
        internal void Complete() { CompleteContent(); _isDone = true; }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        private readonly MemoryStream _stream = new MemoryStream();

        protected override byte[] GetData() { lock (_stream) return _stream.ToArray(); }
        protected override bool ReceiveData(byte[] data, int dataLength) { lock (_stream) _stream.Write(data, 0, dataLength); return true; }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        private readonly byte[] _preallocated;

        public DownloadHandlerScript() { }

        /// <summary>Each chunk is handed over in this buffer (its first dataLength bytes).</summary>
        public DownloadHandlerScript(byte[] preallocatedBuffer) { _preallocated = preallocatedBuffer; }

        internal override int ChunkSize { get { return _preallocated != null && _preallocated.Length > 0 ? _preallocated.Length : base.ChunkSize; } }
        internal override byte[] ChunkBuffer(int size) { return _preallocated != null && _preallocated.Length > 0 ? _preallocated : base.ChunkBuffer(size); }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress { get; internal set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

        private readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> _responseHeaders;
        private CancellationTokenSource _cancel;
        private volatile bool _isDone;
        private volatile bool _abortRequested;
        private long _downloadedBytes;
        private long _uploadedBytes;
        private long _contentLength = -1;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData)) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public string url { get; set; }
        public Uri uri { get { return new Uri(url); } set { url = value.ToString(); } }
        public string method { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// redirectLimit is stored but nothing here reads it. Redirects are followed by
        /// HttpClientHandler up to its own limit. Unity stops following after redirectLimit
        /// redirects, and a limit of 0 turns redirects off.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        /// <summary>
        /// chunkedTransfer and useHttpContinue are only stored in this stub and never change how
        /// the body is sent, unlike Unity, which passes them to its transport.
        /// </summary>
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        public bool isDone { get { return _isDone; } }
        public bool isModifiable { get { return _cancel == null; } }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public bool isError { get { return isNetworkError; } }
        public long responseCode { get; private set; }
        public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref _downloadedBytes); } }
        public ulong uploadedBytes { get { return (ulong)Interlocked.Read(ref _uploadedBytes); } }
        public float downloadProgress
        {
            get
            {
                if (_isDone) return 1f;
                long total = Interlocked.Read(ref _contentLength);
                return total > 0 ? Math.Min(1f, (float)Interlocked.Read(ref _downloadedBytes) / total) : -1f;
            }
        }
        /// <summary>
        /// Upload progress here is only ever 0 or 1. It jumps to 1 once the response headers
        /// arrive. Unity reports the fraction of the body sent so far.
        /// </summary>
        public float uploadProgress { get { return _isDone || uploadHandler == null || Interlocked.Read(ref _uploadedBytes) > 0 ? 1f : 0f; } }

        public void SetRequestHeader(string name, string value) { _requestHeaders[name] = value; }
        public string GetRequestHeader(string name) { return _requestHeaders.TryGetValue(name, out string v) ? v : null; }
        public string GetResponseHeader(string name)
        {
            return _responseHeaders != null && _responseHeaders.TryGetValue(name, out string v) ? v : null;
        }
        public Dictionary<string, string> GetResponseHeaders() { return _responseHeaders; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            if (_cancel != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its contents cannot be altered");
            _cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            WebRequestsInFlight.Begin(this);
            Task.Run(() => Run(op));
            return op;
        }

        public AsyncOperation Send() { return SendWebRequest(); }

        public void Abort()
        {
            if (_isDone || _cancel == null) return;
            _abortRequested = true;
            _cancel.Cancel();
        }

        private async Task Run(UnityWebRequestAsyncOperation op)
        {
            try
            {
                using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (uploadHandler != null && uploadHandler.data != null)
                    {
                        request.Content = new ByteArrayContent(uploadHandler.data);
                        string type = GetRequestHeader("Content-Type") ?? uploadHandler.contentType ?? "application/octet-stream";
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                    }
                    foreach (var h in _requestHeaders.Where(h => !string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)))
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, _cancel.Token))
                    {
                        Interlocked.Exchange(ref _uploadedBytes, uploadHandler?.data?.LongLength ?? 0);
                        if (uploadHandler != null) uploadHandler.progress = 1f;
                        responseCode = (long)response.StatusCode;
                        _responseHeaders = response.Headers.Concat(response.Content.Headers)
                            .GroupBy(h => h.Key, StringComparer.OrdinalIgnoreCase)
                            .ToDictionary(g => g.Key, g => string.Join(", ", g.SelectMany(h => h.Value)), StringComparer.OrdinalIgnoreCase);
                        long? length = response.Content.Headers.ContentLength;
                        if (length.HasValue)
                        {
                            Interlocked.Exchange(ref _contentLength, length.Value);
                            downloadHandler?.ContentLength((int)Math.Min(length.Value, int.MaxValue));
                        }
                        using (Stream body = await response.Content.ReadAsStreamAsync(_cancel.Token))
                        {
                            int size = downloadHandler?.ChunkSize ?? 64 * 1024;
                            byte[] scratch = new byte[size];
                            int read;
                            while ((read = await body.ReadAsync(scratch, 0, size, _cancel.Token)) > 0)
                            {
                                Interlocked.Add(ref _downloadedBytes, read);
                                if (downloadHandler == null) continue;
                                byte[] chunk = downloadHandler.ChunkBuffer(read);
                                Array.Copy(scratch, chunk, read);
                                if (!downloadHandler.Receive(chunk, read))
                                {
                                    Fail("Download handler refused the data", false);
                                    return;
                                }
                            }
                        }
                        downloadHandler?.Complete();
                        if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Fail(_abortRequested ? "Request aborted" : "Request timeout", true);
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UriFormatException || e is InvalidOperationException || e is ArgumentException)
            {
                Fail(e is HttpRequestException && e.InnerException != null ? e.InnerException.Message : e.Message, true);
            }
            finally
            {
                _isDone = true;
                WebRequestsInFlight.End(this);
                op.Complete();
            }
        }

        private void Fail(string message, bool network)
        {
            error = message;
            isNetworkError = network;
        }

        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (!_isDone) _cancel?.Cancel();
        }

        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
    }

}

namespace UnityEngine
{
    /// <summary>The legacy WWW: a GET (or POST) over HTTP, or a read of a local file (file:// or a path).</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly Networking.UnityWebRequest _request;
        private readonly byte[] _fileBytes;
        private readonly string _fileError;
        private AssetBundle _bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            string local = LocalPath(url);
            if (local != null)
            {
                if (File.Exists(local)) _fileBytes = File.ReadAllBytes(local);
                else _fileError = "Couldn't open file " + local;
                return;
            }
            _request = new Networking.UnityWebRequest(url, postData == null ? "GET" : "POST", new Networking.DownloadHandlerBuffer(),
                postData == null ? null : new Networking.UploadHandlerRaw(postData) { contentType = "application/x-www-form-urlencoded" });
            if (headers != null) foreach (var h in headers) _request.SetRequestHeader(h.Key, h.Value);
            _request.SendWebRequest();
        }

        private static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return new Uri(url).LocalPath;
            // A jar: URL is passed on as a path unchanged, so File.Exists finds no such file and
            // the request ends with the "Couldn't open file" error. Unity on Android reads such a
            // URL from inside the app package.
            if (url.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) return url;
            return Path.IsPathRooted(url) ? url : null;
        }

        public string url { get; private set; }
        public bool isDone { get { return _request == null || _request.isDone; } }
        public override bool keepWaiting { get { return !isDone; } }
        public float progress { get { return isDone ? 1f : Math.Max(0f, _request.downloadProgress); } }

        public string error
        {
            get
            {
                if (_request == null) return _fileError;
                if (!_request.isDone) return null;
                return _request.error;
            }
        }

        public byte[] bytes { get { return _request == null ? (_fileBytes ?? new byte[0]) : (isDone ? _request.downloadHandler.data ?? new byte[0] : new byte[0]); } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Dictionary<string, string> responseHeaders { get { return _request?.GetResponseHeaders() ?? new Dictionary<string, string>(); } }
        public AssetBundle assetBundle { get { return _bundle ?? (_bundle = isDone && error == null ? AssetBundle.LoadFromMemory(bytes) : null); } }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(4, 4);
                t.LoadImage(bytes);
                return t;
            }
        }

        public static string EscapeURL(string s) { return s == null ? null : WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return s == null ? null : WebUtility.UrlDecode(s); }

        public void Dispose() { _request?.Dispose(); }
    }
}
