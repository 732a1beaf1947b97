using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Subscriptions
{
	/// <summary>
	/// Subscriptions are keyed by string. The dictionary is null when nothing is sent.
	/// </summary>
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class SubscriptionsManifest
	{
		/// <summary>
		/// Contains a LUT of subscriptions that the client can display
		/// </summary>
		[ProtoMember(1)]
		public Dictionary<String, SubscriptionDto> Subscriptions { get; set; }
		
		/// <summary>
		/// The version identifier for this manifest
		/// </summary>
		[ProtoMember(2)]
		public String Version { get; set; }
	}
}
