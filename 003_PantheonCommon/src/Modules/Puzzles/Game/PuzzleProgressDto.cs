/*
 * Progress of one puzzle, identified by LocationId and LocationPuzzle, returned in Response<> and
 * nested in EndLevelResponse. It records whether the puzzle is Active and IsAccessible, the
 * preload and in-level booster name lists, the count of ExtraMovesUsed and the PuzzleMode string.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Response object containing the progress info for the puzzle
    /// </summary>
    [ProtoContract,
    ProtobufGenericType(typeof (Response<>))]
    public class PuzzleProgressDto
    {
        [ProtoMember(1)]
        public int LocationId { get; set; }

        [ProtoMember(2)]
        public int LocationPuzzle { get; set; }

        [ProtoMember(3)]
        public bool Active { get; set; }

        [ProtoMember(4)]
        public List<string> PreloadBoosters { get; set; }

        [ProtoMember(5)]
        public int ExtraMovesUsed { get; set; }

        [ProtoMember(6)]
        public List<string> Boosters { get; set; }

        [ProtoMember(7)]
        public string PuzzleMode { get; set; }

        [ProtoMember(8)]
        public bool IsAccessible { get; set; }
    }

}
