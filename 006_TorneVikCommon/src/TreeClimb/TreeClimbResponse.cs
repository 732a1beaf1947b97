/*
 * Generic response listing trees of one ITreeClimbDto type. The constructor's empty list keeps
 * Trees non-null when none arrive on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class TreeClimbResponse<T> where T : ITreeClimbDto
	{
		public TreeClimbResponse()
		{
			Trees = new List<T>();
		}

		[ProtoMember(1)]
		public List<T> Trees { get; set; }
	}
}
