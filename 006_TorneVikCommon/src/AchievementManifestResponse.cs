/*
 * Holds the achievement manifest as a list of definitions under tag 1. The V2 shape keeps that tag
 * and adds a Version string at tag 2, so V2 can read V1 payloads.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class AchievementManifestResponse
    {
        [ProtoMember(1)]
        public List<Achievement> Achievements { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class AchievementManifestResponseV2
    {
        [ProtoMember(1)]
        public List<Achievement> Achievements { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }

    }
}
