/*
 * Protobuf contract that carries a list of BlockListItem entries as one response payload.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class BlockListItemsResponse
	{
		[ProtoMember(1)]
		public List<BlockListItem> Items { get; set; }
	}
}
