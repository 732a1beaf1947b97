/*
 * One puzzle entry: a ContentItem string, StarValue and StarCap ints, a Temple of Champions move
 * reduction count and an inclusion flag. Used by LocationDto and the Temple ConfigResponse.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class PuzzleDto
    {
        [ProtoMember(1)]
        public string ContentItem { get; set; }

        [ProtoMember(2)]
        public int StarValue { get; set; }

        [ProtoMember(3)]
        public int StarCap { get; set; }

        [ProtoMember(4)]
        public int TempleOfChampionsMoveReduction { get; set; }

        [ProtoMember(5)]
        public bool IncludedInTempleOfChampions { get; set; }
    }
}
