/*
 * A reward tier reached at a given score, listing its line-item rewards and whether it has been
 * claimed. TreeClimbDto holds these in FixedRewards.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	public class TreeClimbFixedRewardDto
	{
		[ProtoMember(1)]
		public string Key { get; set; }

		[ProtoMember(2)]
		public int Score { get; set; }

		[ProtoMember(3)]
		public List<LineItemAdjustmentDto> Rewards { get; set; }

		[ProtoMember(4)]
		public bool Claimed { get; set; }
	}
}
