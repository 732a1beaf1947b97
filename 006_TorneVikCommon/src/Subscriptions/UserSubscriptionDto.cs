using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	/// <summary>
	/// The users subscription, provided by: 
	/// GET /users/{id}/subscriptions	
	/// POST /users/{id}/subscriptions
	/// </summary>
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<List<UserSubscriptionDto>>))]
	public class UserSubscriptionDto
	{
		[ProtoMember(1)]
		public int UserId { get; set; }

		[ProtoMember(2)]
		public string SubscriptionId { get; set; }

		[ProtoMember(3)]
		public bool Active { get; set; }

		[ProtoMember(4)]
		public DateTime StartTime { get; set; }

		/// <summary>
		/// This is null when absent, unlike StartTime and ExpiresOn, which default.
		/// </summary>
		[ProtoMember(5)]
		public DateTime? LastRenewed { get; set; }

		[ProtoMember(6)]
		public DateTime ExpiresOn { get; set; }

		[ProtoMember(7)]
		public bool AutoRenewal { get; set; }

		[ProtoMember(8)]
		public SubscriptionReceiptInfoDto ReceiptInfo { get; set; }

		/// <summary>
		/// Indicates whether the active subscription is a trial or not, if this was null when the subscription was
		/// started it is interpreted as False to keep with legacy users.  Will be non-null for all subscribers as of 
		/// 1/8/15
		/// </summary>
		[ProtoMember(9)]
		public bool IsTrial { get; set; }

		/// <summary>
		/// Indicates whether the user has used their trial period, started trial period or is inactive.
		/// </summary>
		[ProtoMember(10)]
		public bool UsedTrial { get; set; }

		/// <summary>
		/// IsTrial above is a plain bool, so an absent value decodes as false, as its summary
		/// describes. RenewalLevel is 0 when absent.
		/// </summary>
		[ProtoMember(11)]
		public int RenewalLevel { get; set; }
		
		/// <summary>
		/// Indicates whether the user received an introductory period
		/// </summary>
		[ProtoMember(12)]
		public bool? IsIntroductoryPeriod { get; set; }
	}
}
