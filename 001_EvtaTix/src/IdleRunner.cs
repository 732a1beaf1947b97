/*
 * Holds one idle runner's state by combining its server record with its config levels, raising
 * events when tokens or level change. Update derives the level config, the tokens needed for the
 * next level and the current token count, marks the next level as unclaimed once tokens fill up,
 * and queues progress snapshots read through SnapshotBefore and Snapshot. The constructor runs
 * Update before creating its cached events, so that first pass raises none. It then handles a
 * runner whose tokens already unlock level 1 by queueing snapshots and claiming the level through
 * RequestManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pantheon.Common.Modules.Idle;
using EvtaTix.Constants;
using UnityEngine;

public class IdleRunner
{
	public const string COINS_PER_MINUTE = "RUNNER_STAT_COINS_PER_MINUTE";
	
	public class UpdateEvent : GameEvent
	{
		public IdleRunner Runner { get; private set; }
		
		public UpdateEvent (IdleRunner runner)
		{
			Runner = runner;
		}
	}
	
	public class LevelUpEvent : GameEvent
	{
		public IdleRunner Runner { get; private set; }
		
		public LevelUpEvent(IdleRunner runner)
		{
			Runner = runner;
		}
	}
	
	public class UnlockedEvent : GameEvent
	{
		public string RunnerId { get; set; }
	}
	
	public class UnclaimedLevelEvent : GameEvent
	{
		public string RunnerId { get; set; }
	}

	public class LevelProgressSnapshot
	{
		public LevelProgressSnapshot()
		{
			Level = 0;
			AtMaxLevel = false;
			TokenCount = 0;
			TokensRequiredToLevelUp = 0;
			HasJustBeenUnlocked = false;
			HasLevelledUp = false;
		}
		
		public int Level { get; set; }
		public bool AtMaxLevel { get; set; }
		public int TokenCount { get; set; }
		public int TokensRequiredToLevelUp { get; set; }
		public bool HasJustBeenUnlocked { get; set; }
		public bool HasLevelledUp { get; set; }
		/// <summary>
		/// TokenCount is clamped to the requirement, so equality here means the token bar is full.
		/// </summary>
		public bool IsReadyToLevelUp { get { return TokenCount == TokensRequiredToLevelUp; } }

		public bool Equals(int level, int tokenCount, int tokensRequired)
		{
			return Level == level && TokenCount == tokenCount && TokensRequiredToLevelUp == tokensRequired;
		}
	}

	private IdleUserRunner _userData;
	private IdleRunnerConfigDto _configData;
	private IdleRunnerLevelConfig _levelConfigData;

	private UpdateEvent _updateEvent;
	private LevelUpEvent _levelUpEvent;

	private int _maxLevel;
	/// <summary>
	/// Level number that filled tokens have reached but that is not yet reflected in the server
	/// level.
	/// </summary>
	private int _unclaimedLevel;

	private DateTime _lastCoinSpawnedAt = DateTime.UtcNow;
	/// <summary>
	/// Queue of progress states; the first two entries feed SnapshotBefore and Snapshot.
	/// </summary>
	private List<LevelProgressSnapshot> _snapshots = new List<LevelProgressSnapshot>();
	
	public IdleRunner(IdleRunnerConfigDto configData, IdleUserRunner userData)
	{
		if (configData != null)
		{
			_configData = configData;
			_maxLevel = IdleModeDataHelper.GetMaxLevel(_configData.Levels);
			
			Update(userData);
			
			_updateEvent = new UpdateEvent (this);
			_levelUpEvent = new LevelUpEvent(this);
			
			// A level-0 runner whose tokens already fill the first requirement is unlocked here.
			if (Level == 0 && _unclaimedLevel > Level)
			{
				int tokenCount = TokensRequiredToLevelUp;
				var nextLevelConfig = IdleModeDataHelper.GetLevelConfigForNextLevel(_configData.Levels, 1);
				// Token span shown for level 1, from the level 2 config's token requirement minus
				// the level 0 to 1 requirement.
				int max = nextLevelConfig.TokensRequired - TokensRequiredToLevelUp;
				
				// Two level-1 snapshots, empty and then at tokenCount, give the before and after
				// states for the unlock.
				TakeSnapshot(1, false, 0, max, CoinsPerMinute);
				TakeSnapshot(1, false, tokenCount, max, CoinsPerMinute);
				
				Events.Instance.Raise(new UnlockedEvent { RunnerId = ID });

				// The server reply replaces the user data with this runner's entry, and the update
				// event is raised explicitly.
				RequestManager.Idle.ClaimRunnerLevel(ID, data =>
				{
					var list = data.Runners.ToList();
					Update(list.Find((other) => other.RunnerKey == ID));
					Events.Instance.Raise(_updateEvent);
				});
			}

			Events.Instance.AddListener<IdleRunnerControl.SelectEvent>( HandleRunnerSelectedEvent, false);
			Events.Instance.AddListener<IdleCoin.SpawnRunnerCoinEvent>( HandleSpawnRunnerCoinEvent, false);

			Events.Instance.Raise( _updateEvent );
		}
	}

	public int CoinsPerMinute { get
	{
		// A non-positive configured rate falls back to 1, so the rate is never zero.
		float rate = _levelConfigData.CoinsPerMinute > 0 ? _levelConfigData.CoinsPerMinute : 1;
		return Mathf.RoundToInt(rate);
	}}
	public float CoinSpawnTime { get
	{
		float rate = _levelConfigData.CoinsPerMinute > 0 ? _levelConfigData.CoinsPerMinute : 1;
		// CoinSpawnTime is Constants.SecondsInAMinute divided by that rate.
		return Constants.SecondsInAMinute / rate;
	}}
	
	public string ID { get { return _userData.RunnerKey; } }
	public string TokenID { get { return string.Format( "{0}{1}", "RunnerTokens.", ID ); } }
	public int Level { get { return _userData.Level; } }
	/// <summary>
	/// Tokens count from the current level's cumulative requirement: with 10 required for this
	/// level, 25 for the next and 18 collected, this gives 8 of 15.
	/// </summary>
	public int TokenCount { get { return Mathf.Clamp(_userData.TokensCollected - _levelConfigData.TokensRequired, 0, TokensRequiredToLevelUp); } }
	public int TokensRequiredToLevelUp { get; private set; }
	public int XpLevelRequirement { get { return _configData.XpLevelRequirement; } }
	public float TimeLeftToCollectCoin { get
	{
		// Counts down from the last coin spawn for this runner, or from construction, and stays
		// between 0 and one spawn interval.
		return Mathf.Clamp(CoinSpawnTime - (float)(DateTime.UtcNow - _lastCoinSpawnedAt).TotalSeconds, 0.0f, CoinSpawnTime);
	}}
	public bool AtMaxLevel { get { return Level == _maxLevel; } }
	/// <summary>
	/// True only while level 1 is both the server level and the unclaimed level; selecting the
	/// runner clears this.
	/// </summary>
	public bool HasJustBeenUnlocked { get { return Level == 1 && _unclaimedLevel == 1; } }
	public bool HasLevelledUp { get { return _unclaimedLevel - Level > 0; } }
	
	public LevelProgressSnapshot Snapshot { get; private set; }
	public LevelProgressSnapshot SnapshotBefore { get; private set; }

	public bool IsSelected { get; private set; }

	~IdleRunner()
	{
		Events.Instance.RemoveListener<IdleRunnerControl.SelectEvent>( HandleRunnerSelectedEvent );
		Events.Instance.RemoveListener<IdleCoin.SpawnRunnerCoinEvent>( HandleSpawnRunnerCoinEvent );
	}

	private void HandleRunnerSelectedEvent(IdleRunnerControl.SelectEvent e)
	{
		IsSelected = e.RunnerId == this.ID;
		
		if (IsSelected && HasJustBeenUnlocked)
		{
			// Clearing the unclaimed level ends the just-unlocked state, so selecting the runner
			// again does not repeat these events.
			_unclaimedLevel = 0;
			
			if (_updateEvent != null)
			{
				Events.Instance.Raise( _updateEvent );
			}
			if (_levelUpEvent != null)
			{
				Events.Instance.Raise( _levelUpEvent );
			}
		}
	}

	private void HandleSpawnRunnerCoinEvent(IdleCoin.SpawnRunnerCoinEvent e)
	{
		if (e.RunnerId == ID)
		{
			_lastCoinSpawnedAt = DateTime.UtcNow;
		}
	}

	public void Update(IdleUserRunner data)
	{
		if (data != null)
		{
			// Previous level and token total, both 0 on the first call, are kept to detect changes
			// after the new data replaces them.
			int level = _userData != null ? _userData.Level : 0;
			int tokensCollected = _userData != null ? _userData.TokensCollected : 0;
			_userData = data;

			bool changedTokens = _userData.TokensCollected != tokensCollected;
			bool leveledUp = Level > level;
			
			// The level config is looked up again only at level 0 or after a level increase.
			if (Level == 0 || leveledUp)
			{
				_levelConfigData = IdleModeDataHelper.GetLevelConfigForLevel(_configData.Levels, Level);
			}

			var nextLevelConfig = IdleModeDataHelper.GetLevelConfigForNextLevel(_configData.Levels, Level);
			// At the top configured level the next-level lookup falls back to the same config, so
			// the requirement is 0.
			TokensRequiredToLevelUp = nextLevelConfig.TokensRequired - _levelConfigData.TokensRequired;

			// A full token bar records the next level as unclaimed and forces a snapshot and
			// update below even if the token total did not change.
			if (TokenCount >= TokensRequiredToLevelUp)
			{
				nextLevelConfig = IdleModeDataHelper.GetLevelConfigForNextLevel(_configData.Levels, Level);
				_unclaimedLevel = nextLevelConfig.Number;
				
				if (Level > 0)
				{
					Events.Instance.Raise(new UnclaimedLevelEvent { RunnerId = ID });
				}
				
				changedTokens = true;
			}
			
			if (changedTokens || leveledUp)
			{
				// On a level increase above level 1, the oldest snapshot is dropped before the new
				// one is added, so the pair moves forward one step.
				if (leveledUp && Level > 1 && _snapshots.Count > 0)
				{
					_snapshots.RemoveAt(0);
					UpdateSnapshots();
				}

				if (Level > 0)
				{
					TakeSnapshot(Level, AtMaxLevel, TokenCount, TokensRequiredToLevelUp, CoinsPerMinute);
				}
				
				if (_updateEvent != null)
				{
					Events.Instance.Raise( _updateEvent );
				}
				if (leveledUp && _levelUpEvent != null)
				{
					Events.Instance.Raise( _levelUpEvent );
				}
			}
		}
	}

	/// <summary>
	/// Always keeps at least one snapshot, then refreshes the exposed pair.
	/// </summary>
	public void ClearOldestSnapshot()
	{
		if (_snapshots.Count > 1)
		{
			_snapshots.RemoveAt(0);
		}
		UpdateSnapshots();
	}

	private void TakeSnapshot(int level, bool atMaxLevel, int tokenCount, int tokensRequiredToLevelUp, float coinsPerMinute)
	{
		// Snapshots with the same level, token count and requirement are not added twice.
		var existingSnapshot = _snapshots.Find((LevelProgressSnapshot other) =>
		{
			return other.Equals(level, tokenCount, tokensRequiredToLevelUp);
		});

		if (existingSnapshot == null)
		{
			_snapshots.Add(new LevelProgressSnapshot()
			{
				Level = level, AtMaxLevel = atMaxLevel, TokenCount = tokenCount, TokensRequiredToLevelUp = tokensRequiredToLevelUp
			});
			UpdateSnapshots();
		}
	}

	private void UpdateSnapshots()
	{
		if (_snapshots.Count > 0)
		{
			SnapshotBefore = _snapshots[0];
			// With a single snapshot, Snapshot and SnapshotBefore are the same object.
			Snapshot = _snapshots.Count > 1 ? _snapshots[1] : SnapshotBefore;
		}

		if (Snapshot != null && SnapshotBefore != null)
		{
			// A level rise counts as levelling up only from level 1 or above; a rise from level 0
			// is flagged as an unlock instead.
			Snapshot.HasLevelledUp = Snapshot.Level - SnapshotBefore.Level > 0 && SnapshotBefore.Level > 0;
			Snapshot.HasJustBeenUnlocked = Snapshot.Level > 0 && SnapshotBefore.Level == 0;
		}
	}
}
