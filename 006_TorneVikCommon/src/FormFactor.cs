using ProtoBuf;
using System;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
	public enum FormFactor
	{
        /// <summary>
        /// Obsolete members keep their slots so Smartphone stays 1, Tablet 3 and Phablet 7;
        /// removing any would renumber the rest.
        /// </summary>
        [Obsolete]
        [ProtoEnum]
        Unknown,
        [ProtoEnum]
		Smartphone,
        [Obsolete]
        [ProtoEnum]
		FeaturePhone,
        [ProtoEnum]
		Tablet,
        [Obsolete]
        [ProtoEnum]
		PortableMediaPlayer,
        [Obsolete]
        [ProtoEnum]
		Desktop,
        [Obsolete]
        [ProtoEnum]
		Console,
        [ProtoEnum]
        Phablet,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        Other = 0,

        [ProtoEnum]
        PhonePortrait = 1,

        [ProtoEnum]
        PhoneLandscape = 2,

        [ProtoEnum]
        PhonePortraitHDpi = 3,

        [ProtoEnum]
        PhoneLandscapeHDpi = 4,

        [ProtoEnum]
        PhonePortraitHiDpi = 5,

        [ProtoEnum]
        PhoneLandscapeHiDpi = 6,

        [ProtoEnum]
        TabletHiDpi = 7
	}
}
