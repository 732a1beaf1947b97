/*
 * Scoring tables read from JSON: points per remaining move, and per-type point values with
 * gem-clear multipliers for combos, activated board pieces and boosters used. Init must run after
 * deserialization to index the three arrays by type; the getters read only those dictionaries.
 * Unknown bonus pieces and boosters get a logged default of 10 points with multiplier 1, while
 * unknown combos return null.
 */
using Newtonsoft.Json;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace PointsData
{
	public class ComboPointsData
	{
		public ComboMatchType ComboMatchType;
		public float PointValue;
		public float GemClearMultiplier;
	}

	public class BonusPieceActivatedData
	{
		// Board piece activated. So this could be a bonus piece though.
		public BoardPieceType BoardPieceType;
		public float PointValue;
		public float GemClearMultiplier;
	}

	public class BoosterUsedData
	{
		public BoosterType BoosterType;
		public float PointValue;
		public float GemClearMultiplier;
	}

	public class PointsData
	{
		[JsonProperty]
		public float PointsPerMoveRemaining;
		[JsonProperty]
		private ComboPointsData[] ComboPoints;
		[JsonProperty]
		private BonusPieceActivatedData[] BonusPieceActivated;
		[JsonProperty]
		private BoosterUsedData[] BoosterUsed;


		private Dictionary<ComboMatchType, ComboPointsData> _combosDataByType;
		private Dictionary<BoardPieceType, BonusPieceActivatedData> _bonusPieceDataByType;
		private Dictionary<BoosterType, BoosterUsedData> _boosterDataByType;

		public float StandardGemClearedPoints { get; private set; }

		public void Init()
		{
			// ToDictionary throws if an array is null or holds two entries of the same type.
			_combosDataByType = ComboPoints.ToDictionary(x => x.ComboMatchType, x => x);
			_bonusPieceDataByType = BonusPieceActivated.ToDictionary(x => x.BoardPieceType, x => x);
			_boosterDataByType = BoosterUsed.ToDictionary(x => x.BoosterType, x => x);
		}

		public ComboPointsData GetComboPointData(ComboMatchType combo)
		{
			ComboPointsData data;
			// Unlike the other getters, an unknown combo returns null, so callers must check.
			_combosDataByType.TryGetValue(combo, out data);
			return data;
		}

		public BonusPieceActivatedData GetBonusPieceActivatedData(BoardPieceType bonusPieceType)
		{
			BonusPieceActivatedData data;
			if (!_bonusPieceDataByType.TryGetValue(bonusPieceType, out data))
			{
				DebugLog.LogWarning("Using default data for unknown bonus piece " + bonusPieceType);
				// A new default object is built on each miss and not cached, so the warning
				// repeats on every call.
				data = new BonusPieceActivatedData
					   {
						   BoardPieceType = bonusPieceType,
						   GemClearMultiplier = 1,
						   PointValue = 10,
					   };
			}

			return data;
		}

		public BoosterUsedData GetBoosterUsedData(BoosterType boosterType)
		{
			BoosterUsedData data;
			if (!_boosterDataByType.TryGetValue(boosterType, out data))
			{
				DebugLog.LogWarning("Using default data for unknown booster " + boosterType);
				data = new BoosterUsedData
					   {
						   BoosterType = boosterType,
						   GemClearMultiplier = 1,
						   PointValue = 10,
					   };
			}

			return data;
		}
	}
}
