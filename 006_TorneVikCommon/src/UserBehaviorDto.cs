/*
 * Carries one behavior option's identifier, display text, two image references, an integer weight
 * and a leaderboard tracking metric as a protobuf message.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class UserBehaviorDto
    {
        /// <summary>
        /// The member numbers, not the property names, identify each field on the wire, so
        /// renumbering breaks reading of existing data.
        /// </summary>
        [ProtoMember(1)]
        public string Behavior { get; set; }

        [ProtoMember(2)]
        public string DisplayName { get; set; }

        [ProtoMember(3)]
        public string Description { get; set; }

        [ProtoMember(4)]
        public string NewGameImage { get; set; }

        [ProtoMember(5)]
        public string MainMenuImage { get; set; }

        [ProtoMember(6)]
        public int Weight { get; set; }

        /// <summary>
        /// The metric to track Leaderboard Stats.
        /// </summary>
        [ProtoMember(7)]
        public string TrackingMetric { get; set; }
    }

}
