/*
 * Protobuf contract for a lesson: id, name, a ScreenTrigger, priority, minimum player level,
 * maximum days since install, an intro image URL, a minimum client version string, and its slides.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace TorneVik.Common
{
    [ProtoContract]
    public class FtueLessonModel
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public ScreenTrigger ScreenTrigger { get; set; }
        [ProtoMember(4)]
        public int Priority { get; set; }
        [ProtoMember(5)]
        public int MinPlayerLevel { get; set; }
        [ProtoMember(6)]
        public int MaxDaysSinceInstall { get; set; }
        [ProtoMember(7)]
        public string IntroImageUrl { get; set; }
        [ProtoMember(8)]
        public string MinClientVersion { get; set; }
        /// <summary>
        /// Each slide has its own Sequence field. Nothing here requires this list's order to follow
        /// Sequence.
        /// </summary>
        [ProtoMember(9)]
        public List<FtueLessonSlideModel> Slides { get; set; }
    }
}
