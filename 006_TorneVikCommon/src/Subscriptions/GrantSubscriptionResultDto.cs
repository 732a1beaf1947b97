/*
 * Result of granting a subscription, wrapped by Response<>. It holds the user's subscription
 * record, an inventory adjustment and the platform transaction id.
 */
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class GrantSubscriptionResultDto
	{
		[ProtoMember(1)]
		public UserSubscriptionDto Subscription { get; set; }

		[ProtoMember(2)]
		public InventoryAdjustmentDto InventoryAdjustment { get; set; }
		
		[ProtoMember(3)]
		public string PlatformTransactionId { get; set; }
	}
}
