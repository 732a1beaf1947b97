using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Numbers travel on the wire; 4 stays reserved by Leveled.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum TournamentType
    {
        [ProtoEnum] Unknown = 0,
        [ProtoEnum] Daily = 1,
        [ProtoEnum] Weekly = 2,
        [ProtoEnum] Monthly = 3,
        /// <summary>
        /// Marked obsolete as an error, so any code that still uses Leveled fails to compile.
        /// </summary>
        [Obsolete("used in skeeball only", true)]
        Leveled = 4,
        [ProtoEnum] Premium = 5,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum] Local = 0,
        [ProtoEnum] PublicTournament = 1,
        [ProtoEnum] ValidPublicTournament = 2,
        [ProtoEnum] FriendsOnly = 3,
        [ProtoEnum] HeadToHead = 4,
        [ProtoEnum] PhantomCash = 5
    }
}
