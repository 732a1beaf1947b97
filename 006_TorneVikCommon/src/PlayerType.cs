/*
 * Backed by sbyte, with Human at 0, Bot at 1 and Supernatural at 2.
 */
using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract(EnumPassthru=true)]
	public enum PlayerType : sbyte
	{
		[ProtoEnum]
		Human,
		[ProtoEnum]
		Bot,
		[ProtoEnum]
		Supernatural
	}
}
