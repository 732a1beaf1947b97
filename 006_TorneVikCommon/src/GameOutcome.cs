/*
 * Won is 1 and the rest count up, making Unknown 7 and Expired 8; 0 names no member.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru = true)]
	public enum GameOutcome
	{
		[ProtoEnum]
		Won=1,
		[ProtoEnum]
		Lost,
		[ProtoEnum]
		Tied,
		[ProtoEnum]
		Resigned,
		[ProtoEnum]
		OpponentResigned,
		[ProtoEnum]
		Rejected,
		[ProtoEnum]
		Unknown,
		[ProtoEnum]
		Expired
	}
}
