/*
 * Decodes a finished HTTP reply as a typed Response<T> and hands it, or an Error, to the request's
 * completion. The decode runs as BackgroundWork's first delegate, and the second delegate settles
 * the error and calls OnComplete. Both delegates share the response variable and the error
 * parameter through the closure, so whatever the decode sets is what the completion sees. A typed
 * decode that throws falls back to an untyped Response before a serialization error is made.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorneVik.Common;
using TorneVik.Client.Services;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Request whose reply is decoded as Response&lt;T&gt;, so the handler receives the typed
    /// payload.
    /// </summary>
    public class NetworkRequest<T> : NetworkRequest
    {
        /// <summary>
        /// Passes every argument to the base request; by default the request goes at High priority
        /// and its reply is not scrambled.
        /// </summary>
        public NetworkRequest(string methodName, Action<Response> callback,
                              HttpMethod method,
                              TorneVik.Common.Request request,
                              NetworkRequestPriority priority = NetworkRequestPriority.High,
                              Dictionary<string, string> headers = null,
                              Dictionary<string, string> queryParams = null,
                              bool obfuscated = false)
            : base(methodName, callback, method, request, priority, headers, queryParams, obfuscated)
        {
        }

        /// <summary>
        /// Same flow as the base version except that it decodes as Response&lt;T&gt; and builds a
        /// typed failure.
        /// </summary>
        public override void NetworkRequestFinished(int httpResponseCode, bool timedOut, int sentLength, byte[] data,
                                                    int length, Error error, Action onFinished = null)
        {
            // With no body there is nothing to decode, so the finished hook is not raised, no
            // background work is scheduled, and the result depends only on whether an error was
            // passed.
            if (data == null)
            {
                OnComplete(error == null ? Response.Success() : Response.Failure(error));
                if (onFinished != null)
                {
                    onFinished();
                }
                return;
            }

            // The hook gets the raw payload and its figures before decoding, so it is told even
            // when the decode later fails.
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

            // Assigned inside the background delegate and read by the completion delegate; it
            // stays null if both decodes throw.
            Response response = null;

            var backgroundWork = CommonServiceFactory.GetService<BackgroundWork>();
            backgroundWork.ScheduleBackgroundWork(() =>
            {
                try
                {
                    // This two-byte body is answered with an empty success without calling the
                    // serializer.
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
                                response = Serializer.Deserialize<Response<T>>(memoryStream);
                            }
                        }
                        else
                        {
                            response = Serializer.Deserialize<Response<T>>(data, length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If the typed decode fails, the reply is tried as an untyped Response so a
                    // plain server error still gets through.
                    try
                    {
                        // Scrambled replies are unscrambled here too, as in the typed decode.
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
                    catch (Exception)
                    {
                        // Both decodes failed; the warning carries the typed decode's exception
                        // message, not the fallback's.
                        Logger.Warn(string.Format("Failed to deserialize for request {0} to {1} for type {2} due to {3}", Method, MethodName, typeof(T), ex.Message));

                        // The raw body is logged only below Info level because it may be large or
                        // sensitive.
                        if (LogManager.Instance.LogLevel < LogLevel.Info)
                        {
                            Logger.Debug(string.Format("The raw response that failed to deserialize as UTF8 was: [{0}]", Encoding.UTF8.GetString(data, 0, length)));
                        }
                        
                        // Replaces the caller's error, so a failed decode reports
                        // SerializationError even when the transport had passed another error.
                        error = new Error(Errors.General.SerializationError.ErrorCode, ex.Message, System.Net.HttpStatusCode.BadRequest, ex.StackTrace);
                    }
                }
            }, () =>
            {
                // No reply and no error gives NetworkingError. When the reply decoded, a non-null
                // error wins over it, and a null error passes the decoded reply on as it is,
                // including an untyped fallback that carries its own Error.
                if (response == null && error == null)
                {
                    error = Errors.General.NetworkingError;
                }
                else if (error == Errors.General.Unauthorized && response != null)
                {
                    // The error is swapped for the one the body names only when it was
                    // Unauthorized; for example, an Unauthorized transfer whose body decodes with
                    // SessionTokenRequired completes as Failure<T>(SessionTokenRequired).
                    if (response.Error != null)
                    {
                        error = response.Error;
                    }
                }
                // Failures are typed as Response<T> so the typed callback wrapper passes them
                // through.
                OnComplete(error == null ? response : Response.Failure<T>(error));
                
                // onFinished runs after OnComplete on both the body path and the no-body path.
                if (onFinished != null)
                {
                    onFinished();
                }
            });
        }
    }
}
