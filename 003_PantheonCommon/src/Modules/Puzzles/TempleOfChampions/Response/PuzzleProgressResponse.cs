/*
 * Temple of Champions puzzle progress: the PuzzleId, Active and IsAccessible flags, in-level and
 * preload booster lists, ExtraMovesUsed, and RoundsCompleted out of TotalRounds. Unlike
 * PuzzleProgressDto, it uses a single numeric id and round counts instead of location fields and
 * PuzzleMode.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class PuzzleProgressResponse
    {
        [ProtoMember(1)]
        public int PuzzleId { get; set; }

        [ProtoMember(2)]
        public bool Active { get; set; }

        [ProtoMember(3)]
        public List<string> Boosters { get; set; }

        [ProtoMember(4)]
        public List<string> PreloadBoosters { get; set; }

        [ProtoMember(5)]
        public int ExtraMovesUsed { get; set; }

        [ProtoMember(6)]
        public int RoundsCompleted { get; set; }

        [ProtoMember(7)]
        public int TotalRounds { get; set; }

        [ProtoMember(8)]
        public bool IsAccessible { get; set; }
    }
}
