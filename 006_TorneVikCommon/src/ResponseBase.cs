/*
 * The four factory methods build envelopes: the Success ones set IsSuccess and, in the generic
 * form, pass the data to the Response<T> constructor; the Failure ones set only Error.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// The response envelope without data: Error (1), IsSuccess (2) and Trace (3) on the wire.
    /// Response&lt;T&gt; adds Data.
    /// </summary>
    [ProtoContract]
    public class Response
    {
        [ProtoMember(1)]
        public Error Error { get; set; }

        [ProtoMember(2)]
        public bool IsSuccess { get; set; }

        [ProtoMember(3)]
        public string Trace { get; set; }

        public static Response Success()
        {
            return new Response { IsSuccess = true };
        }

        public static Response<T> Success<T>(T data)
        {
            return new Response<T>(data) { IsSuccess = true };
        }

        public static Response Failure(Error error)
        {
            // IsSuccess keeps its default of false, which marks the envelope as a failure.
            return new Response { Error = error };
        }

        public static Response<T> Failure<T>(Error error)
        {
            // Data stays at its default here, so a failed Response<T> carries no payload.
            return new Response<T> { Error = error };
        }
    }
}
