/*
 * Protobuf contracts for the buff catalogue: BuffDto describes one buff definition, and
 * BuffsManifest maps string keys to definitions alongside a version string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Buffs
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class BuffDto
    {
        /// <summary>
        /// Field numbers 1 to 9 define the wire format, so renumbering them breaks payloads already
        /// encoded.
        /// </summary>
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string CommodityKey { get; set; }

        [ProtoMember(3)]
        public string Category { get; set; }

        [ProtoMember(4)]
        public string Type { get; set; }

        [ProtoMember(5)]
        public string Name { get; set; }

        [ProtoMember(6)]
        public string Description { get; set; }

        /// <summary>
        /// A null Duration makes IsPermanent true; IsPermanent is computed and has no ProtoMember,
        /// so it is never serialized.
        /// </summary>
        [ProtoMember(7)]
        public TimeSpan? Duration { get; set; }

        [ProtoMember(8)]
        public string IconName {get; set;}

        [ProtoMember(9)]
        public Dictionary<string, string> MetaData { get; set;}

        /// <summary>
        /// Helper property for determining whether buff is permanent or not. No duration indicates permanently available (not consumable)
        /// </summary>
        public bool IsPermanent { get { return !Duration.HasValue; } }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class BuffsManifest
    {
        /// <summary>
        /// The dictionary key is not checked against BuffDto.Id here.
        /// </summary>
        [ProtoMember(1)]
        public Dictionary<string, BuffDto> Buffs { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }
    }
}
