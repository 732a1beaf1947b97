/*
 * Tracks one level attempt: points, star XP, point bands and in-level booster counts.
 * SetupForNewLevel resets everything from the puzzle data and must run before any other call,
 * since it creates the band list and both booster dictionaries. It reads StarValue and StarCap and
 * then builds one contiguous point band per star index. UpdateScore stores the score and maps it
 * to XP through those bands. Booster methods keep "available" and "used" counts apart and ignore
 * pre-level booster types.
 */
using System;
using System.Collections.Generic;
using EvtaTix.LevelEditor;
using EvtaTix.Match;
using EvtaTix.Match.Core;

public sealed class LevelSessionData
{
	public bool WonLevel { get; set; }
	public bool BoundariesCreated { get; private set; }
	public List<Boundary> Boundaries { get; private set; }
	public Dictionary<string, int> InitialTargets { get; set; }
	public readonly List<BoardBaseObject> TransformedPieces = new List<BoardBaseObject>();

	public int NumberOfAttempts
	{
		// Not stored here: each read asks the puzzle progress manager for its extra-moves-used
		// count.
		get { return SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetExtraMovesUsed(); }
	}

	public int CurrentPoints { get; private set; }
	public int BasePointsMultiplier { get; private set; }
	public int CurrentXP { get; private set; }
	public int XPCap { get; private set; }

	public Dictionary<BoosterType, int> AvailableInLevelBoosters { get; private set; }
	public Dictionary<BoosterType, int> UsedInLevelBoosters { get; private set; }

	public List<BoosterType> PreLevelBoosters { get; set; }

	public bool IsToCLevel { get; private set; }

	public LevelSessionData()
	{
	}

    public List<string> PreLevelBoosterIDs { get; set; }
    
	public void SetupForNewLevel(List<BoosterType> preLevelBoosters, Dictionary<BoosterType, int> inLevelBoosters, Pantheon.Common.Modules.Puzzles.PuzzleDto levelData, bool isToC)
	{
		WonLevel = false;
		// LevelData must be assigned first, because the next lines read StarValue and StarCap from
		// it.
		LevelData = levelData;
		TransformedPieces.Clear();
		CurrentPoints = 0;
		BasePointsMultiplier = LevelData.StarValue;
		CurrentXP = 0;
		XPCap = LevelData.StarCap;
		PreLevelBoosters = preLevelBoosters;
		AvailableInLevelBoosters = inLevelBoosters;
		UsedInLevelBoosters = new Dictionary<BoosterType, int>();
		IsToCLevel = isToC;
		// Runs after XPCap and BasePointsMultiplier are set, since the bands are built from both;
		// it reads GameManager without an Exists check.
		CreateBoundaries();

		// Only replaced when the persistence manager exists and holds data; otherwise
		// StartingPlayerLevelData keeps whatever an earlier level left in it.
		if (SingletonGameObject<PlayerPersistenceManager>.Exists)
		{
			if (SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData != null)
			{
				StartingPlayerLevelData = new PlayerLevelData(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData);
			}
		}

		// Records the gem count at level start, before any rewards are granted.
		UpdatePreRewardHardCurrency();
	}

	/// <summary>
	/// Returns 0 when no GameManager exists; otherwise the summed band widths, matching the end of
	/// the last boundary built.
	/// </summary>
	public float MaxPointsForLevel
	{
		get
		{
			if (SingletonGameObject<GameManager>.Exists)
			{
				float total = 0f;
				for (int i = 0; i < XPCap; i++)
					total += BasePointsMultiplier * SingletonGameObject<GameManager>.Instance.GameVariables.GetPuzzleStarMultiplier(i);
				return total;
			}
			else
			{
				return 0f;
			}
		}
	}

	public PlayerLevelData StartingPlayerLevelData { get; private set; }
	public int PreRewardHardCurrency { get; private set; }
	public Pantheon.Common.Modules.Puzzles.PuzzleDto LevelData { get; private set; }

	public class Boundary
	{
		public float Start { get; set; }
		public float End { get; set; }
	}

	public void UpdatePreRewardHardCurrency()
	{
		if (SingletonGameObject<GameManager>.Exists)
		{
			if (SingletonGameObject<GameManager>.Instance.InventoryManager != null)
			{
				PreRewardHardCurrency = SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity();
			}
		}
	}

	public void SetCurrentXP(int xp)
	{
		CurrentXP = xp;
	}

	public void UpdateScore(int score)
	{
		CurrentPoints = score;
		// XP is always recomputed from the new score, overwriting any value set through
		// SetCurrentXP.
		CurrentXP = CalcXPForPoints(CurrentPoints);
	}

	/// <summary>
	/// Returns the index of the first band holding the points. Example: StarValue 100 and star
	/// multipliers 1 and 2 give bands [0,100] and [100,300]. Then 50 gives 0, 100 gives 0 (the
	/// first band wins the shared endpoint), 150 gives 1, and 400 or a negative value gives 2, the
	/// band count.
	/// </summary>
	public int CalcXPForPoints(float points)
	{
		var index = 0;
		foreach (var boundary in Boundaries)
		{
			if (points >= boundary.Start && points <= boundary.End)
				return index;
			++index;
		}
		return index;
	}

	/// <summary>
	/// Points outside every band fall back to the last band; with XPCap zero the list is empty and
	/// that indexing throws.
	/// </summary>
	public Boundary CalcBoundaryForPoints(float points)
	{
		foreach (var boundary in Boundaries)
		{
			if (points >= boundary.Start && points <= boundary.End)
				return boundary;
		}
		return Boundaries[Boundaries.Count - 1];
	}

	public float CalculateNormalizedPointValue(float points, float nextValue, float startValue)
	{
		return points.ConvertRatio(nextValue, startValue, 1f, 0.0f);
	}

	public int CalculateToCBonusStars()
	{
		// The bonus applies only to ToC levels and never in level-editor mode.
		return (!LevelEditorManager.IsEditMode && IsToCLevel) ? SingletonGameObject<GameManager>.Instance.GameVariables.TempleOfChampionsBonusStars : 0;
	}

	private void CreateBoundaries()
	{
		// Reuses the existing list so references taken from Boundaries stay valid across levels.
		if (Boundaries == null)
			Boundaries = new List<Boundary>();
		else
			Boundaries.Clear();

		for (int i = 0; i < XPCap; i++)
		{

			// Each band starts at the previous band's end, so the bands tile from 0 up to
			// MaxPointsForLevel with no gaps.
			float start = (i > 0 ? Boundaries[i - 1].End : 0f);
			var boundary = new Boundary
			{
				Start = start,
				End = start + BasePointsMultiplier * SingletonGameObject<GameManager>.Instance.GameVariables.GetPuzzleStarMultiplier(i)
			};
			Boundaries.Add(boundary);
		}

        BoundariesCreated = true;
    }

	public void AddAvailableBoosterQuantity(BoosterType boosterType, int amount)
	{
		// Pre-level booster types are never counted in the in-level dictionaries.
		if (boosterType.IsBoosterTypePreLevel())
			return;

		if (AvailableInLevelBoosters.ContainsKey(boosterType))
		{
			AvailableInLevelBoosters[boosterType] += amount;
		}
		else
		{
			AvailableInLevelBoosters.Add(boosterType, amount);
		}
	}

	/// <summary>
	/// Adds one use; a type not yet in the dictionary starts at 1.
	/// </summary>
	public void AddUsedBooster(BoosterType boosterType)
	{
		if (boosterType.IsBoosterTypePreLevel())
			return;

		if (UsedInLevelBoosters.ContainsKey(boosterType))
		{
			UsedInLevelBoosters[boosterType]++;
		}
		else
		{
			UsedInLevelBoosters.Add(boosterType, 1);
		}
	}

	public int GetAvailableInLevelBoosterQuantity(BoosterType boosterType)
	{
		if (boosterType.IsBoosterTypePreLevel())
			return 0;

		int available = 0;
		int used = 0;

		AvailableInLevelBoosters.TryGetValue(boosterType, out available);
		UsedInLevelBoosters.TryGetValue(boosterType, out used);

		// Clamped at zero, so using more boosters than granted never reports a negative count.
		return Math.Max(available - used, 0);
	}
}
