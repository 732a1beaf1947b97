/*
 * Generic response returning one tree of any ITreeClimbDto type together with the last
 * acknowledged score.
 */
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class TreeClimbAcknowledgeResponse<T> where T : ITreeClimbDto
	{
		[ProtoMember(1)]
		public T Tree { get; set; }

		[ProtoMember(2)]
		public int LastAcknowledgedScore { get; set; }
	}
}
