/*
 * Treats a string-keyed dictionary of loosely typed values as a player's running statistics.
 * Readers turn whatever is stored (Int64, other numbers or numeric strings) into Int64. Most
 * writers also stamp LastUpdated with the current UTC time. AddSingleGameStats merges one
 * PlayerSingleGameStats into the totals: standard counters go through the typed properties,
 * accumulation lists go through UpdateAccumulateStats into High/Low/Count/Total/Average keys, and
 * count stats are added on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorneVik.Common
{
	public class Stats
	{
		/// <summary>
		/// The dictionary passed in is kept by reference and GetUnderlyingData returns that same
		/// instance, so changes on either side are seen by both.
		/// </summary>
		private readonly Dictionary<string, Object> _underlyingData;

		public Stats()
			: this(new Dictionary<String, Object>())
		{ }

		public Stats(Dictionary<String, Object> underlyingData)
		{
			// A null argument is replaced by an empty dictionary, so later lookups never run into
			// null.
			_underlyingData = underlyingData != null
			                  	? underlyingData
			                  	: new Dictionary<String, Object>();
		}

		public String GetAverageName(string statName)
		{
			return statName + "Average";
		}

		public Dictionary<string, object> GetUnderlyingData()
		{
			return _underlyingData;
		}

		public Dictionary<string, long> ToDictionary()
		{
			var ret = new Dictionary<string, long>();

			// Int64 values are kept as they are, and anything else is parsed from its ToString
			// text. Nulls and values that won't parse, such as the LastUpdated DateTime, are
			// skipped. A stored int 5 becomes 5 through parsing.
			foreach (var underlyingKeyValue in _underlyingData)
			{
				if (underlyingKeyValue.Value == null)
				{
					continue;
				}
				if (underlyingKeyValue.Value is Int64)
				{
					ret[underlyingKeyValue.Key] = (Int64) underlyingKeyValue.Value;
					continue;
				}

				long parsedValue;
				if (Int64.TryParse(underlyingKeyValue.Value.ToString(), out parsedValue))
				{
					ret[underlyingKeyValue.Key] = parsedValue;
				}
			}

			return ret;
		}


		public void UpdateAccumulateStats(String scoreName, IList<int> scores)
		{
			// An empty list returns early, so no keys are created and the average never divides by
			// zero.
			if (!scores.Any())
			{
				return;
			}
			// Zeros are left out of the minimum only; the max, count and total still use every
			// entry. For example, scores [0, 4, 9] under X give XHigh 9, XLow 4, XCount +3 and
			// XTotal +13.
			var scoresCopy = scores.Where(m => m != 0).ToList();
			var scoreMax = scores.Max();
			var scoreMin = scoresCopy.Any()
			               	? scoresCopy.Min()
			               	: 0;

			SetMax(GetHighName(scoreName), scoreMax);
			SetMin(GetLowName(scoreName), scoreMin);
			var scoreCount = Increment(GetCountName(scoreName), scores.Count);
			var scoreTotal = Increment(GetTotalName(scoreName), scores.Sum());
			// The average comes from the running total and count, not from this batch alone: a
			// total of 13 over a count of 3 stores 4. Math.Round rounds halves to even, so 2.5
			// stores 2.
			SetLong(GetAverageName(scoreName), (Int64) Math.Round(scoreTotal/(float) scoreCount));
		}

		public string GetLowName(string scoreName)
		{
			return scoreName + "Low";
		}

		public string GetHighName(string scoreName)
		{
			return scoreName + "High";
		}

		public string GetCountName(string scoreName)
		{
			return scoreName + "Count";
		}

		public static string GetTotalName(string scoreName)
		{
			return scoreName + "Total";
		}

		/// <summary>
		/// Zero means no minimum yet: a stored 0 is replaced by any nonzero candidate, and a
		/// candidate of 0 is never written. Stored 0 with candidate 7 stores 7; stored 7 with
		/// candidate 0 returns 7 unchanged.
		/// </summary>
		public Int64 SetMin(string name, Int64 roundMin)
		{
			var currentMin = GetLong(name);
			if (currentMin == 0 || roundMin < currentMin)
			{
				if (roundMin != 0)
				{
					return SetLong(name, roundMin);
				}
			}
			return currentMin;
		}

		/// <summary>
		/// A missing key reads as 0, so the first maximum written is at least 0.
		/// </summary>
		public Int64 SetMax(string name, Int64 amount)
		{
			return SetLong(name, Math.Max(amount, GetLong(name)));
		}

		/// <summary>
		/// Returns the new total; UpdateAccumulateStats uses this return value to compute its
		/// average.
		/// </summary>
		public Int64 Increment(string name, Int64 amount = 1)
		{
			return SetLong(name, GetLong(name) + amount);
		}

		public Int64 Set(string name, Int64 amount)
		{
			return SetLong(name, amount);
		}

		/// <summary>
		/// Writes straight into the dictionary without going through SetLong, and stamps
		/// LastUpdated once after the loop.
		/// </summary>
		public void Set(IEnumerable<KeyValuePair<string, Int64>> values)
		{
			foreach (var kvp in values)
			{
				_underlyingData[kvp.Key] = kvp.Value;
			}
			_underlyingData["LastUpdated"] = DateTime.UtcNow;
		}

		public Stats AddSingleGameStats(PlayerSingleGameStats player)
		{
			_underlyingData["LastUpdated"] = DateTime.UtcNow;
			// GamesPlayed grows on every call, but results, scores and the average change only for
			// completed games. An unfinished game still merges its accumulation and count stats.
			// The flags are counted independently.
			GamesPlayed++;

			if (player.GameCompleted)
			{
				if (player.Tie)
				{
					Ties++;
				}
				if (player.Winner)
				{
					Wins++;
				}
				if (player.Looser)
				{
					Losses++;
				}

				if (player.Resigned)
				{
					Resigns++;
				}
				GamesCompleted++;

				TotalScore += player.Score;

				if (player.Score > HighScore)
				{
					HighScore = player.Score;
				}
				// As in SetMin, a LowScore of 0 counts as unset, and a score of 0 never becomes
				// the low.
				if (player.Score < LowScore || LowScore == 0)
				{
					if (player.Score != 0)
					{
						LowScore = player.Score;
					}
				}

				// The average uses completed games only: a TotalScore of 250 over 3 GamesCompleted
				// stores 83.
				AverageScore = (Int64) Math.Round((TotalScore/(float) GamesCompleted));
			}

			foreach (var accumulation in player.AccumulationStats)
			{
				UpdateAccumulateStats(accumulation.Key, accumulation.Value);
			}
			foreach (var statCount in player.CountStats)
			{
				Increment(statCount.Key, statCount.Value);
			}

			return this;
		}

		/// <summary>
		/// Converts every entry whose key starts with the prefix. Unlike ToDictionary, it throws on
		/// a value it cannot convert instead of skipping it.
		/// </summary>
		public Dictionary<string, Int64> GetLongs(string namesPrefix)
		{
			return _underlyingData
				.Where(kvp => kvp.Key.StartsWith(namesPrefix))
				.ToDictionary(kvp => kvp.Key, kvp =>
													{
														var str = kvp.Value as string;
														return str != null
															   	? Int64.Parse(str)
															   	: Convert.ToInt64(kvp.Value);
													});
		}

		/// <summary>
		/// A missing key reads as 0. Strings go through Int64.Parse and other values through
		/// Convert.ToInt64, so a non-numeric string or a DateTime throws.
		/// </summary>
		public Int64 GetLong(string name)
		{
			object value;
			if (_underlyingData.TryGetValue(name, out value))
			{
				var str = value as string;
				return str != null
							? Int64.Parse(str)
							: Convert.ToInt64(value);
			}
			return 0;
		}

		/// <summary>
		/// A string that won't parse falls through to Convert.ToInt64. That raises FormatException,
		/// which returns 0. Other exceptions, such as InvalidCastException for a DateTime, are not
		/// caught here.
		/// </summary>
		public Int64 TryGetLong(string name)
		{
			object value;
			if (_underlyingData.TryGetValue(name, out value))
			{
				var str = value as string;

				if (str != null)
				{
					long val;
					if (Int64.TryParse(str, out val))
					{
						return val;
					}
				}

				try
				{
					return Convert.ToInt64(value);
				}
				catch(FormatException)
				{
					return 0;
				}
			}

			return 0;
		}

		/// <summary>
		/// Set, Increment, SetMax, SetMin and the counter properties all end up here, which stamps
		/// LastUpdated before storing the value.
		/// </summary>
		public Int64 SetLong(string name, Int64 value)
		{
			_underlyingData["LastUpdated"] = DateTime.UtcNow;
			_underlyingData[name] = value;
			return value;
		}

		public void Remove(string name)
		{
			_underlyingData["LastUpdated"] = DateTime.UtcNow;
			_underlyingData.Remove(name);
		}

		public string GetString(string name)
		{
			// Returns null both for a missing key and for a stored value that is not a string,
			// such as an Int64.
			return _underlyingData.ContainsKey(name) ? _underlyingData[name] as string : null;
		}

		public void SetString(string name, string value)
		{
			_underlyingData["LastUpdated"] = DateTime.UtcNow;
			_underlyingData[name] = value;
		}

		/// <summary>
		/// Each counter property is a typed view over a StandardStats key, so Ties++ is a GetLong
		/// followed by a SetLong.
		/// </summary>
		public Int64 Ties
		{
			get { return GetLong(StandardStats.Ties); }
			set { SetLong(StandardStats.Ties, value); }
		}

		public Int64 Wins
		{
			get { return GetLong(StandardStats.Wins); }
			set { SetLong(StandardStats.Wins, value); }
		}

		public Int64 Losses
		{
			get { return GetLong(StandardStats.Losses); }
			set { SetLong(StandardStats.Losses, value); }
		}

		public Int64 Resigns
		{
			get { return GetLong(StandardStats.Resigns); }
			set { SetLong(StandardStats.Resigns, value); }
		}

		public Int64 GamesPlayed
		{
			get { return GetLong(StandardStats.GamesPlayed); }
			set { SetLong(StandardStats.GamesPlayed, value); }
		}

		public Int64 GamesCompleted
		{
			get { return GetLong(StandardStats.GamesCompleted); }
			set { SetLong(StandardStats.GamesCompleted, value); }
		}

		public Int64 HighScore
		{
			get { return GetLong(StandardStats.HighScore); }
			set { SetLong(StandardStats.HighScore, value); }
		}

		public Int64 LowScore
		{
			get { return GetLong(StandardStats.LowScore); }
			set { SetLong(StandardStats.LowScore, value); }
		}

		public Int64 TotalScore
		{
			get { return GetLong(StandardStats.TotalScore); }
			set { SetLong(StandardStats.TotalScore, value); }
		}

		public Int64 AverageScore
		{
			get { return GetLong(StandardStats.AverageScore); }
			set { SetLong(StandardStats.AverageScore, value); }
		}

		public int? Version
		{
			get { return _underlyingData.Get<int?>("Version"); }
			set { _underlyingData.Set("Version", value); }
		}

		/// <summary>
		/// Counts every stored key, including LastUpdated once any write has stamped it.
		/// </summary>
		public Int32 Count()
		{
			return _underlyingData.Count;
		}

		public bool LegacyMigrated
		{
			get { return _underlyingData.Get<bool>("LegacyMigrated"); }
			set { _underlyingData.Set("LegacyMigrated", value); }
		}
	}
}
