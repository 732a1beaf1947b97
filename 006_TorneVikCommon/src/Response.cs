/*
 * Wraps a typed result with the inherited error state for protobuf serialization, and converts
 * implicitly between the wrapper, bare values and Error objects.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class Response<T> : Response
    {
        public Response()
        {
        }

        public Response(T value)
        {
            Data = value;
        }

        /// <summary>
        /// Protobuf field 1; keep this number fixed so data already serialized still reads back.
        /// </summary>
        [ProtoMember(1)]
        public T Data { get; set; }

        /// <summary>
        /// Ignores Error, so unwrapping a failed response gives whatever Data holds.
        /// </summary>
        public static implicit operator T(Response<T> instance)
        {
            return instance.Data;
        }

        public static implicit operator Response<T>(T instance)
        {
            return TorneVik.Common.Response.Success(instance);
        }

        public static implicit operator Response<T>(Error e)
        {
            return TorneVik.Common.Response.Failure<T>(e);
        }

        public Response ToResponse()
        {
            // Drops Data and keeps only the outcome, chosen by whether Error is null.
            return Error == null ? TorneVik.Common.Response.Success() : TorneVik.Common.Response.Failure(Error);
        }

        ///<summary>
        ///Returns a <see cref="System.String"/> that represents the current <see cref="TorneVik.Common.Response<T>"/>.
        ///</summary>
        ///<returns>
        ///A <see cref="System.String"/> that represents the current <see cref="TorneVik.Common.Response<T>"/>.
        ///</returns>
        public override string ToString()
        {
            return string.Format("[Response Error={0} Data={1}]", Error, Data);
        }

    }
}
