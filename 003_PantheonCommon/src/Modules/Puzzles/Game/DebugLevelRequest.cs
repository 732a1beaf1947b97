using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Request to that starts a puzzle
    /// </summary>
    [ProtoContract]
    public class DebugLevelRequest : Request
    {
        /// <summary>
        /// Identifies the puzzle directly by location and index within that location.
        /// </summary>
        [ProtoMember(1)]
        public int LocationId { get; set; }

        [ProtoMember(2)]
        public int LocationPuzzle { get; set; }
    }
}
