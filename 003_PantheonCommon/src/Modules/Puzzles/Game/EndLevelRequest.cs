using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Request object containing fields necessary for a level end request
    /// </summary>
    [ProtoContract]
    public class EndLevelRequest : Request
    {
        /// <summary>
        /// Result of a finished level; Moves is sent as a single string.
        /// </summary>
        [ProtoMember(1)]
        public bool Won { get; set; }

        [ProtoMember(2)]
        public string Moves { get; set; }

        [ProtoMember(3)]
        public int StarsEarned { get; set; }
    }
}
