using System;
using System.Collections.Generic;
using TorneVik.Common.Modules.TreeClimb;
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	public class TreeClimbDto : ITreeClimbDto
	{
		/// <summary>
		/// A unique key that can be used for display purposes
		/// </summary>
		[ProtoMember(1)]
		public string Key { get; set; }

		/// <summary>
		/// The start date for this tree climb
		/// </summary>
		[ProtoMember(2)]
		public DateTime StartDate { get; set; }

		/// <summary>
		/// The end date for this tree climb
		/// </summary>
		[ProtoMember(3)]
		public DateTime EndDate { get; set; }

		/// <summary>
		/// These optional dates arrive as null when unset, unlike the required start and end dates,
		/// which default when absent.
		/// </summary>
		[ProtoMember(4)]
		public DateTime? WarningDate { get; set; }

		[ProtoMember(5)]
		public DateTime? GracePeriodEndDate { get; set; }

		[ProtoMember(6)]
		public DateTime? NextEntryDate { get; set; }

		[ProtoMember(7)]
		public LineItemAdjustmentDto EntryCost { get; set; }

		[ProtoMember(8)]
		public int CurrentScore { get; set; }

		/// <summary>
		/// Together with CurrentScore, this shows progress not yet acknowledged. For example, a
		/// current score of 120 and an acknowledged score of 100 leave 20.
		/// </summary>
		[ProtoMember(9)]
		public int AcknowledgedScore { get; set; }

		[ProtoMember(10)]
		public int Goal { get; set; }

		/// <summary>
		/// List of rewards paid out at the completion of a tree climb for users that met the goal
		/// </summary>
		[ProtoMember(11)]
		public List<LineItemAdjustmentDto> CompletionRewards { get; set; }

		[ProtoMember(12)]
		public bool Complete { get; set; }

		/// <summary>
		/// No constructor fills the reward lists, so they are null rather than empty when none are
		/// sent.
		/// </summary>
		[ProtoMember(13)]
		public List<TreeClimbFixedRewardDto> FixedRewards { get; set; }

		[ProtoMember(14)]
		public List<TreeClimbTimedRewardDto> TimedRewards { get; set; }

		[ProtoMember(15)]
		public string Name { get; set; }

		[ProtoMember(16)]
		public int LossThreshold { get; set; }

		/// <summary>
		/// Enum values are sent as numbers, so existing member values must not change.
		/// </summary>
		[ProtoMember(17)]
		public LossConsequenceType LossConsequence { get; set; }

		[ProtoMember(18)]
		public int Losses { get; set; }

		[ProtoMember(19)]
		public int WinStreak { get; set; }
	}
}
