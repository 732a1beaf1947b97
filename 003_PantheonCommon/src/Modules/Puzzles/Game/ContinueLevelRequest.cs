using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Request object containing fields necessary for a level continue request
    /// </summary>
    [ProtoContract]
    public class ContinueLevelRequest : Request
    {
        /// <summary>
        /// When true, the continue should use a free booster instead of charging for it.
        /// </summary>
        [ProtoMember(1)]
        public bool UseFreeBooster { get; set; }
    }
}
