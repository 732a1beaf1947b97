/*
 * Carries a set of feature names as protobuf field 1, tagged with Response<> as its generic
 * wrapper type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class FeatureManifestResponse
    {
        [ProtoMember(1)]
        public HashSet<string> Manifest { get; set; }

        public FeatureManifestResponse()
        {
        }
    }
}
