/*
 * Error value that protobuf-net and binary serialization can both carry, holding an application
 * code, an HTTP status, a message and an optional stack trace. The constructors and New factories
 * build it. WithMessage and CopyForLocalization return new instances instead of changing this one.
 * FacebookError is carried as a protobuf subtype.
 */
using System;
using System.Net;
using ProtoBuf;

namespace TorneVik.Common
{
    [Serializable]
    [ProtoContract]
    [ProtoInclude(100, typeof(FacebookError))]
    public class Error : ILocalizable<Error>
    {
        /// <summary>
        /// Sets EnumPassthru so protobuf-net writes HttpStatusCode as its raw integer instead of
        /// checking it against the enum's declared values. Doing this in the static constructor
        /// makes it take effect before the first Error instance exists.
        /// </summary>
        static Error()
        {
            ProtoBuf.Meta.RuntimeTypeModel.Default[typeof(HttpStatusCode)].EnumPassthru = true;
        }

        [Obsolete("Use ErrorCode", true)]
        public int Code { get { return ErrorCode; } set { ErrorCode = value; } }

        [Obsolete("Use StatusCode", true)]
        public int HttpCode { get { return (int)StatusCode; } set { StatusCode = (HttpStatusCode)value; } }

        [ProtoMember(1)]
        public int ErrorCode { get; set; }

        [ProtoMember(2)]
        public HttpStatusCode StatusCode { get; set; }

        [ProtoMember(3)]
        public string Message { get; set; }

        [ProtoMember(4)]
        public string StackTrace { get; set; }

        [Obsolete("For serializer use only", false)]
        public Error() { }

        public Error(Error error, string supplementaryMessage = "")
        {
            // With a non-empty supplement, "Not found" and "user 5" become "Not found - user 5".
            // Otherwise the source message is kept as it is.
            Message = String.IsNullOrEmpty(supplementaryMessage) ? error.Message : String.Format("{0} - {1}", error.Message, supplementaryMessage);
            ErrorCode = error.ErrorCode;
            StatusCode = error.StatusCode;
            StackTrace = error.StackTrace;
        }

        public Error(int code, string errorMessage, HttpStatusCode statusCode = HttpStatusCode.BadRequest, string stackTrace = null)
        {
            ErrorCode = code;
            Message = errorMessage;
            StatusCode = statusCode;
            StackTrace = stackTrace;
        }

        public Error WithMessage(string supplementaryMessage)
        {
            return new Error(this, supplementaryMessage);
        }

        public static Error New(HttpStatusCode code, string format, params Object[] args)
        {
            // Uses the general internal-server-error code, together with the formatted message and
            // the status the caller passes in.
            return new Error(Errors.General.InternalServerError.ErrorCode, String.Format(format, args), code);
        }

        public static Error New(string format, params Object[] args)
        {
            return new Error(Errors.General.InternalServerError.ErrorCode, String.Format(format, args), HttpStatusCode.InternalServerError);
        }

        public override String ToString()
        {
            if (StackTrace != null)
                return String.Format("{0}: {1}\n{2}", ErrorCode, Message, StackTrace);
            else
                return String.Format("{0}: {1}", ErrorCode, Message);
        }
        public Error CopyForLocalization(string locale = null)
        {
            return new Error(this);
        }
    }
}
