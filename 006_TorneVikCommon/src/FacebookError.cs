/*
 * Error subtype that adds a Facebook error code. protobuf-net writes subtype fields as a nested
 * message under the base type's field 100, so its field number 1 does not clash with ErrorCode.
 */
using System;
using System.Net;
using ProtoBuf;

namespace TorneVik.Common
{
    [Serializable]
    [ProtoContract]
    public class FacebookError : Error
    {
        [ProtoMember(1)]
        public int FacebookErrorCode { get; set; }

        [Obsolete("For serializer use only", false)]
        public FacebookError() { }

        public FacebookError(int errorCode, string errorMessage, int facebookErrorCode, HttpStatusCode httpCode = HttpStatusCode.BadRequest)
            : base(errorCode, errorMessage, httpCode)
        {
            this.FacebookErrorCode = facebookErrorCode;
        }
    }
}
