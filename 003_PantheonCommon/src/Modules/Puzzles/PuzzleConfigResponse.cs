/*
 * Puzzle configuration payload: string-keyed dictionaries of LocationMetaDto and LocationDto, a
 * MainLocationMeta string, and the Version that IVersionedResponse requires. The explicit
 * parameterless constructor lets the serializer instantiate it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles
{
    [ProtoContract,
    ProtobufGenericType(typeof (Response<>))]
    public class PuzzleConfigResponse : IVersionedResponse
    {
        public PuzzleConfigResponse() { }

        [ProtoMember(1)]
        public Dictionary<string, LocationMetaDto> LocationMeta { get; set; }

        [ProtoMember(2)]
        public Dictionary<string, LocationDto> Locations { get; set; }

        [ProtoMember(3)]
        public string Version { get; set; }

        [ProtoMember(4)]
        public string MainLocationMeta { get; set; }
    }
}
