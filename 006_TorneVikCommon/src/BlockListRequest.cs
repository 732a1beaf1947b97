/*
 * Protobuf request that names a buddy either by nullable id or by name.
 */
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	public class BlockListRequest : Request
	{
		[ProtoMember(1)]
		public int? BuddyId { get; set; }

		[ProtoMember(2)]
		public string BuddyName { get; set; }
	}
}
