/*
 * Response carrying a list of LineItemAdjustmentDto rewards inside the Response<> wrapper.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.TreeClimb
{
	[ProtoContract]
	[ProtobufGenericType(typeof(Response<>))]
	public class TreeClimbRewardResponse
	{
		[ProtoMember(1)]
		public List<LineItemAdjustmentDto> Rewards { get; set; }
	}
}
