using System;
using System.Collections.Generic;
using System.Text;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public class NetworkRequest
    {
        /// <summary>
        /// Logger and Serializer are static, so they are resolved once for the type and shared by
        /// every request; the same Serializer encodes Content and decodes replies, so both ends use
        /// one format.
        /// </summary>
        protected static readonly ILogger Logger = LogManager.Instance.GetLogger();
        protected static readonly ISerializer Serializer = CommonServiceFactory.GetService<ISerializer>();
        /// <summary>
        /// The body to send; when null, SerializeRequest leaves Content null.
        /// </summary>
        private readonly TorneVik.Common.Request _request;

        public string Id { get; private set; }

        public NetworkRequest DependsOn { get; set; }

        public NetworkRequestPriority Priority { get; set; }

        public Dictionary<string, string> Headers { get; protected set; }

        public Dictionary<string, string> QueryParams { get; set; }

        public object ResponseData { get; protected set; }

        public string MethodName { get; protected set; }

        public HttpMethod Method { get; protected set; }

        protected bool Obfuscated { get; private set; }

        private Action<Response> CompletionHandler { get; set; }

        public byte[] Content { get; protected set; }

        public NetworkRequest(string methodName,
                              Action<Response> callback,
                              HttpMethod method = HttpMethod.Get,
                              TorneVik.Common.Request request = null,
                              NetworkRequestPriority priority = NetworkRequestPriority.High,
                              Dictionary<string, string> headers = null,
                              Dictionary<string, string> queryParams = null,
                              bool obfuscated = false)
        {
            MethodName = methodName;
            Method = method;
            _request = request;
            Headers = headers;
            Priority = priority;
            // A fresh GUID for each instance; it is reported as RequestId in the
            // NetworkRequestFinished event so listeners can match replies to requests.
            Id = Guid.NewGuid().ToString();
            QueryParams = queryParams;
            CompletionHandler = callback;
            Obfuscated = obfuscated;
            if (Obfuscated)
            {
                // Headers holds the caller's dictionary by reference, so a passed-in dictionary
                // itself gains this entry; a new one is created only when none was given.
                if (Headers == null)
                {
                    Headers = new Dictionary<string, string>();
                }
                Headers[CommonConstants.Api.EncryptedHeaderKey] = "true";
            }
        }

        /// <summary>
        /// Final step for every reply: a null response becomes a NetworkingError failure, so the
        /// callback never sees null from here, and an error is logged before the handler runs.
        /// </summary>
        internal void OnComplete(Response response)
        {
            if (response == null)
            {
                Logger.Debug("Null network response - probably offline?");
                response = Response.Failure(Errors.General.NetworkingError);
            }
            if (response.Error != null)
            {
                Logger.Warn("Error for request to " + MethodName + ": " + response.Error);
            }
            // Handler exceptions are caught and only logged, so they never escape into
            // NetworkRequestFinished, and its onFinished still runs after a throwing callback.
            try
            {
                if (CompletionHandler != null)
                {
                    CompletionHandler(response);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception was thrown by network response handler: " + ex);
            }
        }

        /// <summary>
        /// Entry point for the transport once a reply or failure arrives; onFinished runs after
        /// OnComplete on both paths, including when there is no payload.
        /// </summary>
        public virtual void NetworkRequestFinished(int httpResponseCode, bool timedOut, int sentLength, byte[] data, int length, Error error, Action onFinished = null)
        {
            // With no payload there is nothing to decode and no finished event: the request
            // completes at once as Success, or as Failure when the transport gave an error.
            if (data == null)
            {
                OnComplete(error == null ? Response.Success() : Response.Failure(error));
                if (onFinished != null)
                {
                    onFinished();
                }
                return;
            }

            // Raised only when a payload exists, and before decoding, so listeners see the raw
            // bytes and sizes even if deserialization later fails.
            if (NetworkService.NetworkRequestFinished != null)
            {
                NetworkService.NetworkRequestFinished(new NetworkRequestFinishedEventArgs
                {
                    RequestId = Id,
                    PayloadLength = length,
                    TimedOut = timedOut,
                    SentLength = sentLength,
                    HttpStatusCode = httpResponseCode,
                    Payload = data
                });
            }

            // Both delegates below capture response and the error parameter: the first one writes
            // them, and the second one reads them to build the final result.
            Response response = null;

            var backgroundWork = CommonServiceFactory.GetService<BackgroundWork>();

            backgroundWork.ScheduleBackgroundWork(() =>
            {
                try
                {
                    // Any other payload, including two bytes with different values, goes through
                    // the Serializer.
                    if (length == 2 && data[0] == 0x0A && data[1] == 0x00) // Shortcut for {} objects
                    {
                        response = Response.Success();
                    }
                    else
                    {
                        if (Obfuscated)
                        {
                            using (var memoryStream = new ObfuscatedStream(data, 0, length))
                            {
                                response = Serializer.Deserialize<Response>(memoryStream);
                            }
                        }
                        else
                        {
                            response = Serializer.Deserialize<Response>(data, length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A protobuf payload is binary, so only its length is logged; other formats
                    // are logged as UTF-8 text. The transport error is then replaced by a
                    // SerializationError with BadRequest status.
                    if (Serializer.MimeType == "application/x-protobuf")
                    {
                        Logger.Warn("Failed to deserialize buffer of length " + length);
                    }
                    else
                    {
                        Logger.Warn("Failed to deserialize [" + Encoding.UTF8.GetString(data, 0, length) + "]");
                    }
                    error = new Error(Errors.General.SerializationError.ErrorCode, ex.Message, System.Net.HttpStatusCode.BadRequest, ex.StackTrace);
                }
            }, () =>
            {
                // Resolution order: with neither a response nor an error, the result becomes
                // NetworkingError. For Unauthorized, a decoded response's own Error replaces it.
                // Otherwise any error beats the response. Example: Unauthorized plus a body whose
                // Error is X gives Failure(X); if that body's Error is null, the result is
                // Failure(Unauthorized).
                if (response == null && error == null)
                {
                    error = Errors.General.NetworkingError;
                }
                else if (error == Errors.General.Unauthorized && response != null)
                {
                    if (response.Error != null)
                    {
                        error = response.Error;
                    }
                }
                OnComplete(error == null ? response : Response.Failure(error));

                if (onFinished != null)
                {
                    onFinished();
                }
            });
        }

        /// <summary>
        /// Fills Content from the body and has to run before Content is read; it does nothing when
        /// there is no body.
        /// </summary>
        public virtual void SerializeRequest()
        {
            if (_request != null)
            {
                if (Obfuscated)
                {
                    using (var memoryStream = new ObfuscatedStream())
                    {
                        Serializer.Serialize(memoryStream, _request);
                     
                        Content = memoryStream.ToArray();
                    }
                }
                else
                {
                    Content = Serializer.Serialize(_request);
                }
                // A body that serializes to zero bytes is logged as an error unless Priority is
                // Alone, because the message says a batched empty body turns into null; the
                // request is still sent.
                if (Content.Length == 0 && Priority != NetworkRequestPriority.Alone)
                {
                    StringBuilder message = new StringBuilder();
                    message.AppendFormat("Request to {0} {1} has an empty request object, "
                                          + "which will turn into null if it gets batched; "
                                          + "consider setting Priority to Alone or changing "
                                          + "code to not send this request.",
                        Method,
                        MethodName);
                    Logger.Error(message.ToString());
                }
            }
        }
    }
}
