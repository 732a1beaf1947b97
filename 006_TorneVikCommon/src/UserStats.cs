/*
 * Protobuf contract carrying Int64 stats by name, a LastUpdated timestamp and a version number, as
 * fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	public class UserStats
	{
		[ProtoMember(1)]
		public Dictionary<string, Int64> Stats { get; set; }

		[ProtoMember(2)]
		public DateTime LastUpdated { get; set; }

		[ProtoMember(3)]
		public Int32 Version { get; set; }
	}
}
