// Stand-in for the game's server: a small HTTP server on 127.0.0.1 that answers the routes the
// client calls from the in-memory GameState, encoding with 002's protobuf model (Response<T>,
// content type application/x-protobuf). Routes are added with one line each (see TorneVikRoutes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf.Meta;
using TorneVik.Common;

namespace GameServer
{
    /// <summary>
    /// What a route handler returns instead of a Response&lt;T&gt;: bytes sent as they are.
    /// </summary>
    public class RawReply
    {
        public byte[] Body { get; set; }
        public string ContentType { get; set; } = "application/octet-stream";
        public int StatusCode { get; set; } = 200;
    }

    /// <summary>
    /// One call as a route sees it: the path's {names}, the query, the body, the calling user.
    /// </summary>
    public class RouteRequest
    {
        internal RouteRequest(Server server, string method, string path, Dictionary<string, string> query, byte[] body, Dictionary<string, string> headers = null)
        {
            Headers = headers ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Server = server;
            Method = method;
            Path = path;
            Query = query;
            Body = body ?? new byte[0];
        }

        public Server Server { get; }
        public GameState State => Server.State;
        public string Method { get; }
        public string Path { get; }
        public Dictionary<string, string> Query { get; }
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        public byte[] Body { get; }

        /// <summary>
        /// The call's headers, names in any case (the transaction server reads its identityId there).
        /// </summary>
        public Dictionary<string, string> Headers { get; }

        /// <summary>
        /// The user the query's c_user_id and c_session_token name, or null.
        /// </summary>
        public ServerUser User
        {
            get
            {
                string id, token;
                Query.TryGetValue("c_user_id", out id);
                Query.TryGetValue("c_session_token", out token);
                var user = State.User;
                return user != null && id == user.Id.ToString() && token == user.SecretKey ? user : null;
            }
        }

        public string this[string name] => Values.TryGetValue(name, out var value) ? value : (Query.TryGetValue(name, out value) ? value : null);

        public T Read<T>() where T : class
        {
            using (var stream = new MemoryStream(Body))
            {
                return (T)Server.Model.Deserialize(stream, null, typeof(T));
            }
        }
    }

    public class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Route> _routes = new List<Route>();
        private Thread _thread;

        private class Route
        {
            public string Method;
            public string[] Segments;
            public bool NeedsUser;
            public Func<RouteRequest, object> Handler;
        }

        public Server(GameState state = null)
        {
            if (state == null)
            {
                // Content items shipped with the server: one folder each under Content/.
                state = new GameState();
                state.AddContentFolders(Path.Combine(AppContext.BaseDirectory, "Content"));
            }
            State = state;
            Model = (TypeModel)Activator.CreateInstance(typeof(Pantheon.Client.Serializers));
            TorneVikRoutes.Add(this);
            TransactionRoutes.Add(this);
            EconomyRoutes.Add(this);
            TransactionServerRoutes.Add(this);
            SocialRoutes.Add(this);
            IdleRoutes.Add(this);
            LevelRoutes.Add(this);
            MapRoutes.Add(this);
        }

        public GameState State { get; }
        public TypeModel Model { get; }
        public int Port { get; private set; }

        /// <summary>
        /// The base URL, e.g. http://127.0.0.1:5123 (no trailing slash).
        /// </summary>
        public string Url => "http://127.0.0.1:" + Port;

        /// <summary>
        /// Starts a server on the port given, or on a free one with 0.
        /// </summary>
        public static Server Start(int port = 0, GameState state = null)
        {
            var server = new Server(state);
            server.Listen(port);
            return server;
        }

        public void Listen(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Adds a route: method, path with {name} segments, the handler's reply (an object sent as
        /// Response&lt;T&gt;, null for a plain success, an Error, or a RawReply). With needsUser the
        /// caller must name the signed-in user, else the reply is SessionTokenRequired.
        /// </summary>
        public void Map(string method, string path, Func<RouteRequest, object> handler, bool needsUser = true)
        {
            lock (_routes)
            {
                _routes.Insert(0, new Route { Method = method, Segments = path.Split('/'), NeedsUser = needsUser, Handler = handler });
            }
        }

        public void Get(string path, Func<RouteRequest, object> handler, bool needsUser = true) => Map("GET", path, handler, needsUser);
        public void Post(string path, Func<RouteRequest, object> handler, bool needsUser = true) => Map("POST", path, handler, needsUser);
        public void Put(string path, Func<RouteRequest, object> handler, bool needsUser = true) => Map("PUT", path, handler, needsUser);
        public void Delete(string path, Func<RouteRequest, object> handler, bool needsUser = true) => Map("DELETE", path, handler, needsUser);

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                var path = context.Request.Url.AbsolutePath.Trim('/');
                var query = ParseQuery(context.Request.Url.Query);
                RawReply reply;
                lock (State)
                {
                    var headers = context.Request.Headers.AllKeys.ToDictionary(key => key, key => context.Request.Headers[key], StringComparer.OrdinalIgnoreCase);
                    reply = Dispatch(context.Request.HttpMethod, Uri.UnescapeDataString(path), query, body, headers);
                }
                response.StatusCode = reply.StatusCode;
                response.ContentType = reply.ContentType;
                response.Headers["Date"] = DateTime.UtcNow.ToString("r");
                // The transaction server's clock, which the game's timers count on.
                response.Headers["x-servertime-millis"] = new DateTimeOffset(State.Now).ToUnixTimeMilliseconds().ToString();
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("GameServer: " + ex);
                // A server stopped with the call in flight has disposed of the response, or its headers are sent.
                try { response.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Answers one call (also each call inside a $batch).
        /// </summary>
        internal RawReply Dispatch(string method, string path, Dictionary<string, string> query, byte[] body, Dictionary<string, string> headers = null)
        {
            var request = new RouteRequest(this, method, path, query, body, headers);
            Route route;
            lock (_routes)
            {
                route = _routes.FirstOrDefault(r => r.Method == method && Matches(r.Segments, path, request.Values));
            }
            if (route == null)
            {
                State.Log.Add(method + " " + path + " -> no route");
                return Encode(Errors.General.EntityNotFound);
            }
            State.Log.Add(method + " " + path);
            if (route.NeedsUser && request.User == null)
            {
                return Encode(Errors.Sessions.SessionTokenRequired);
            }
            object result;
            try
            {
                result = route.Handler(request);
            }
            catch (Exception ex)
            {
                Console.WriteLine("GameServer: " + method + " " + path + ": " + ex);
                result = Errors.General.InternalServerError;
            }
            return result as RawReply ?? Encode(result);
        }

        /// <summary>
        /// A reply as the client reads it: Response&lt;T&gt; of the value, or a failed Response
        /// with the error's status code.
        /// </summary>
        public RawReply Encode(object value)
        {
            object message;
            var status = 200;
            var error = value as Error;
            if (error != null)
            {
                message = Response.Failure(error);
                status = (int)error.StatusCode;
            }
            else if (value == null)
            {
                message = Response.Success();
            }
            else
            {
                var typed = (Response)Activator.CreateInstance(typeof(Response<>).MakeGenericType(value.GetType()));
                typed.GetType().GetProperty("Data").SetValue(typed, value);
                typed.IsSuccess = true;
                message = typed;
            }
            return new RawReply { Body = Serialize(message), ContentType = "application/x-protobuf", StatusCode = status };
        }

        public byte[] Serialize(object message)
        {
            using (var stream = new MemoryStream())
            {
                Model.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        private static bool Matches(string[] segments, string path, Dictionary<string, string> values)
        {
            var parts = path.Split('/');
            if (parts.Length != segments.Length)
            {
                return false;
            }
            var found = new Dictionary<string, string>();
            for (var i = 0; i < parts.Length; i++)
            {
                if (segments[i].StartsWith("{") && segments[i].EndsWith("}"))
                {
                    found[segments[i].Trim('{', '}')] = parts[i];
                }
                else if (!string.Equals(segments[i], parts[i], StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            foreach (var pair in found)
            {
                values[pair.Key] = pair.Value;
            }
            return true;
        }

        internal static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                var key = Uri.UnescapeDataString(index < 0 ? pair : pair.Substring(0, index));
                // The first value of a repeated name wins.
                if (!result.ContainsKey(key))
                {
                    result[key] = index < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(index + 1).Replace('+', ' '));
                }
            }
            return result;
        }
    }
}
