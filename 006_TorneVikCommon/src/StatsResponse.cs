/*
 * Protobuf response with user behaviors and string-valued stats. The Stats object dictionary has
 * no ProtoMember, so it does not travel over protobuf.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	public class StatsResponse
	{
		[ProtoMember(1)]
		public List<UserBehaviorDto> Behaviors { get; set; }

		[ProtoMember(2)]
		public Dictionary<string, string> StatsStrings { get; set; }

		public Dictionary<String, Object> Stats { get; set; }

		public StatsResponse()
		{
			// StatsStrings is not initialized here and stays null until it is assigned.
			Behaviors = new List<UserBehaviorDto>();
			Stats = new Dictionary<String, Object>();
		}
	}
}
