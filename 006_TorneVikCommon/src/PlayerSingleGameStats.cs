using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
	/// <summary>
	/// Player stats are keys/values of namespace.StatName where the value is either a single value or a List
	/// single values are some sort of count statistic.  Lists are used for various accumulated stats
	/// </summary>
	[ProtoContract]
	public class PlayerSingleGameStats
	{
		/// <summary>
		/// Protobuf field numbers are part of the wire format. Renumbering a member breaks already
		/// serialized data and existing clients.
		/// </summary>
		[ProtoMember(1)]
		public Int32 User { get; set; }

		[ProtoMember(2)]
		public Boolean Winner { get; set; }

		[ProtoMember(3)]
		public Boolean Looser { get; set; }

		[ProtoMember(4)]
		public Boolean Resigned { get; set; }

		[ProtoMember(5)]
		public Int64 Score { get; set; }

		[ProtoMember(6)]
		public Boolean GameCompleted { get; set; }

		[ProtoMember(7)]
		public Boolean Tie { get; set; }

		/// <summary>
		/// Maps a stat name to one game's list of values. Stats.UpdateAccumulateStats folds each
		/// list into High, Low, Count, Total and Average keys.
		/// </summary>
		[ProtoMember(8)]
		public Dictionary<String, List<Int32>> AccumulationStats { get; set; }

		/// <summary>
		/// Maps a stat name to this game's count, which is added onto the lifetime value rather
		/// than replacing it.
		/// </summary>
		[ProtoMember(9)]
		public Dictionary<String, Int32> CountStats { get; set; }

		/// <summary>
		/// Both dictionaries are created here so that Accumulate and Count can index them straight
		/// away.
		/// </summary>
		public PlayerSingleGameStats(int userId)
		{
			User = userId;
			Winner = false;
			Looser = false;
			Resigned = false;
			Score = 0;
			GameCompleted = false;
			Tie = false;
			AccumulationStats = new Dictionary<string, List<int>>();
			CountStats = new Dictionary<string, int>();
		}
	}
}
