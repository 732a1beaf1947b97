using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Request object containing fields necessary for a level start request
    /// </summary>
    [ProtoContract]
    public class StartLevelRequest : Request
    {
        /// <summary>
        /// LocationMeta selects the location meta the level belongs to; the Temple of Champions
        /// conversion sends it empty.
        /// </summary>
        [ProtoMember(1)]
        public List<string> PreLevelBoosters { get; set; }

        [ProtoMember(2)]
        public string LocationMeta { get; set; }
    }
}
