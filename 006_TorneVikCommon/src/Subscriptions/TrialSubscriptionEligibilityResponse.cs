/*
 * Maps string keys to trial-eligibility flags inside Response<>. With no initializer, the map
 * stays null when no entries arrive.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class TrialSubscriptionEligibilityResponse
	{
		[ProtoMember(1)]
		public Dictionary<string, bool> TrialSubscriptions { get; set; }
	}
}
