/*
 * Protobuf contract for one block list entry: an id, a name, two picture URLs and a Created
 * timestamp. It is tagged for use inside Response<> wrappers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	[ProtobufGenericType(typeof(Response<List<BlockListItem>>))]
	public class BlockListItem
	{
		/// <summary>
		/// Field numbers 1 to 5 identify the members on the wire, so renumbering them breaks
		/// reading data that is already serialized.
		/// </summary>
		[ProtoMember(1)]
		public int Id { get; set; }

		[ProtoMember(2)]
		public string Name { get; set; }

		[ProtoMember(3)]
		public string PictureUrlSmall { get; set; }

		[ProtoMember(4)]
		public string PictureUrlMedium { get; set; }

		[ProtoMember(5)]
		public DateTime Created { get; set; }
	}
}
