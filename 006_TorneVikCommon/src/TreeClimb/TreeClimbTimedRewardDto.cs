/*
 * A score-tier reward shaped like the fixed kind but with optional expiration, claim and
 * activation timestamps. TreeClimbDto lists these in TimedRewards.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	public class TreeClimbTimedRewardDto
	{
		[ProtoMember(1)]
		public string Key { get; set; }

		[ProtoMember(2)]
		public int Score { get; set; }

		[ProtoMember(3)]
		public List<LineItemAdjustmentDto> Rewards { get; set; }

		[ProtoMember(4)]
		public bool Claimed { get; set; }

		[ProtoMember(5)]
		public DateTime? Expiration { get; set; }

		[ProtoMember(6)]
		public DateTime? ClaimedAt { get; set; }

		[ProtoMember(7)]
		public DateTime? ActivationTime { get; set; }

		/// <summary>
		/// Not serialized, since it has no ProtoMember. It is true when either ClaimedAt has a
		/// value or Claimed is true, so a reward with a claim timestamp still counts as claimed
		/// even when Claimed is false.
		/// </summary>
		public bool IsClaimed
		{
			get
			{
				return ClaimedAt.HasValue || Claimed;
			}
		}
	}
}
