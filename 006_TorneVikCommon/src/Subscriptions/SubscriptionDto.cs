using System;
using System.Collections.Generic;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	[ProtoContract]
	public class SubscriptionDto
	{
		/// <summary>
		/// Unique identifier for the subscription, this is the key we level will expect from the IAP purchase
		/// </summary>
		[ProtoMember(1)]
		public string Id { get; set; }

		/// <summary>
		/// Display name for the subscription, this will not be parsed by the client and is likely display info used
		/// as is
		/// </summary>
		[ProtoMember(2)]
		public string Name { get; set; }
		
		/// <summary>
		/// Description of the subscription, this text is straight dumped into a background service, please remember to 
		/// trim things properly
		/// </summary>
		[ProtoMember(3)]
		public string Description { get; set; }

		/// <summary>
		/// Flags are sent as the enum's numeric value. Existing values must keep their numbers.
		/// </summary>
		[ProtoMember(4)]
		public SubscriptionFlags Flags { get; set; }
		
		/// <summary>
		/// Whether the subscription is active and can being purchased from the level side
		/// </summary>
		[ProtoMember(5)]
		public bool Active { get; set; }

		/// <summary>
		/// protobuf-net writes TimeSpan in its own format, so non-protobuf-net readers need to
		/// decode that format.
		/// </summary>
		[ProtoMember(6)]
		public TimeSpan Duration { get; set; }

		[ProtoMember(7)]
		public TimeSpan GracePeriod { get; set; }

		/// <summary>
		/// This is not initialized and is null when no grants are sent.
		/// </summary>
		[ProtoMember(8)]
		public List<SubscriptionGrantDto> Grants { get; set; }

		/// <summary>
		/// Grouping of various properties that may vary per platform, this is a way to seperate out things
		/// like the product id in the manifest
		/// </summary>
		[ProtoMember(9)]
		public Dictionary<string, string> Metadata { get; set; }

		/// <summary>
		/// Optional, the image that will show up in the DailySubscriptionPopup modal
		/// </summary>
		[ProtoMember(10)]
		public string ImageUrl { get; set; }
	}
}
