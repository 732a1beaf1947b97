/*
 * Protobuf contract that carries a list of BuddyListItem entries as one response payload.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class BuddyListItemsResponse
	{
		[ProtoMember(1)]
		public List<BuddyListItem> Items { get; set; }
	}
}
