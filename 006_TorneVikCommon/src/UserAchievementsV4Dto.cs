/*
 * Holds the user's aggregate achievement state. It carries a star total, progress by achievement
 * id, an integer map keyed by achievement type named Pass, completion times by achievement id and
 * a version number. Tags 7 to 9 add stars in inventory, total possible stars and a
 * meta-achievement percentage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class UserAchievementsV4Dto
    {
        [ProtoMember(1)]
        public int UserId { get; set; }
        [ProtoMember(2)]
        public int Stars { get; set; }
        [ProtoMember(3)]
        public Dictionary<int, int> Progress { get; set; }
        [ProtoMember(4)]
        public Dictionary<AchievementType, int> Pass { get; set; }
        [ProtoMember(5)]
        public Dictionary<int, DateTime> Complete { get; set; }
        [ProtoMember(6)]
        public int Version { get; set; }
        [ProtoMember(7)]        // new in v4
        public int StarsInInventory { get; set; }	
        /// <summary>
        /// Not serialized; it reads Stars, so it always matches Stars.
        /// </summary>
        public int TotalStarsEarned { get { return Stars; } }
        [ProtoMember(8)]        // new in v4
        public int TotalStarsPossible { get; set; }
        [ProtoMember(9)]        // new in v4
        public int MetaAchievementProgressPercentage { get; set; }

    }
}
