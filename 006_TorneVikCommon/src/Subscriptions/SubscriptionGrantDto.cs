using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	[ProtoContract]
	public class SubscriptionGrantDto
	{
		/// <summary>
		/// Key used to determine the grant to be given when a subscription is started/ended
		/// </summary>
		[ProtoMember(1)]
		public string CommodityKey { get; set; }

		/// <summary>
		/// Quantity of the commodity to add
		/// </summary>
		[ProtoMember(2)]
		public int Quantity { get; set; }

		/// <summary>
		/// For future use
		/// </summary>
		[ProtoMember(3)]
		public SubscriptionGrantFlags Flags { get; set; }
	}
}
