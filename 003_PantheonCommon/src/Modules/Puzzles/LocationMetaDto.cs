/*
 * A string Id plus a LocationMeta list of strings. PuzzleConfigResponse stores these keyed by
 * string.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class LocationMetaDto
    {
        [ProtoMember(1)]
        public List<string> LocationMeta { get; set; }

        [ProtoMember(2)]
        public string Id { get; set; }
    }
}
