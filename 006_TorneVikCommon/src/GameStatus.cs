/*
 * Explicit numbers run 1 to 9, so the default 0 names no member. EnumPassthru has protobuf-net
 * carry the raw integer.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru=true)]
	public enum GameStatus
	{
		[ProtoEnum]
		Requested = 1,
		[ProtoEnum]
		Rejected = 2,
		[ProtoEnum]
		Playing = 3,
		[ProtoEnum]
		Won = 4,
		[ProtoEnum]
		Tied = 5,
		[ProtoEnum]
		Resigned = 6,
		[ProtoEnum]
		Expired = 7,
		[ProtoEnum]
		Searching = 8,
		[ProtoEnum]
		Finalizing = 9
	}
}
