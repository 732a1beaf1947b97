/*
 * Protobuf shapes for progression. ProgressionDto is one track's current points, points required
 * and level. A manifest maps level numbers to ProgressionLevelDto entries, each with its
 * requirement and rewards. ProgressionManifestResponse and ProgressionResponse both map a string
 * key to one track, so the same key finds a track's rules and its current state. The response
 * Version is separate from each manifest's own Version.
 */
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.Progression
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ProgressionDto
    {
        [ProtoMember(1)]
        public long Points { get; set; }

        /// <summary>
        /// Sent next to Points, so the client can show progress without looking up the manifest.
        /// </summary>
        [ProtoMember(2)]
        public long RequiredPoints { get; set; }

        [ProtoMember(3)]
        public int Level { get; set; }
    }

    [ProtoContract]
    public class ProgressionLevelDto
    {
        /// <summary>
        /// This duplicates the dictionary key in ProgressionManifestDto.Levels; nothing here keeps
        /// the two equal.
        /// </summary>
        [ProtoMember(1)]
        public int Level { get; set; }

        [ProtoMember(2)]
        public long Required { get; set; }

        [ProtoMember(3)]
        public List<LineItemAdjustmentDto> Rewards { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ProgressionManifestDto
    {
        /// <summary>
        /// Keyed by int level. Protobuf encodes a Dictionary as repeated key/value entries, so a
        /// duplicate key cannot exist once the message is built.
        /// </summary>
        [ProtoMember(1)]
        public Dictionary<int, ProgressionLevelDto> Levels { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ProgressionManifestResponse
    {
        [ProtoMember(1)]
        public Dictionary<string, ProgressionManifestDto> Progression { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ProgressionResponse
    {
        [ProtoMember(1)]
        public Dictionary<string, ProgressionDto> Progression { get; set; }
    }
}
