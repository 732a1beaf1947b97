/*
 * Numbers are explicit and run 0 to 7 with no gaps, so Unknown is the default value. EnumPassthru
 * has protobuf-net treat values as plain integers.
 */
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract(EnumPassthru = true)]
	public enum GameMode
	{
		[ProtoEnum]
		Unknown=0,
		[ProtoEnum]
		PvP=1,
		[ProtoEnum]
		Tournament=2,
		[ProtoEnum]
		MasterShowdown=3,
		[ProtoEnum]
		SitAndGo=4,
		[ProtoEnum]
		BossChallenge=5,
		[ProtoEnum]
		TreeClimb=6,
		[ProtoEnum]
		TournamentsX=7
	}
}
