/*
 * One location: its string Id, SceneName and ordered list of PuzzleDto entries.
 * PuzzleConfigResponse stores these keyed by string in Locations.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class LocationDto
    {
        [ProtoMember(1)]
        public List<PuzzleDto> Puzzles { get; set; }

        [ProtoMember(2)]
        public string Id { get; set; }

        [ProtoMember(3)]
        public string SceneName { get; set; }
    }
}
