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
        Phablet
	}
}
