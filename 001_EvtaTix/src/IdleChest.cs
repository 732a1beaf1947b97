/*
 * Tracks progress toward the current idle reward chest: coins collected against a cost taken from
 * the chest config, coins earned offline that the player must claim, and a reset time that clears
 * offline state. The constructor seeds the collected count and runs Update, which picks the chest
 * after the last one opened, splits the server coin total into offline and collected parts, and
 * applies a reset when a later reset time arrives. Player coin spawn events only add to
 * PendingTappedCoins, which ClaimTappedCoins drains. Collected coin events go through AddCoins,
 * which raises the update and rewards-pending events.
 */
using System.Collections.Generic;
using System;
using Pantheon.Common.Modules.Idle;
using UnityEngine;
using TorneVik.Common;

public class IdleChest
{
	public class UpdateEvent : GameEvent
	{
		public IdleChest Chest { get; private set; }

		public UpdateEvent(IdleChest chest)
		{
			Chest = chest;
		}
	}

	public class RewardCollectedEvent : GameEvent
	{
		public String ChestId { get; set; }
		public String ChestVisuals { get; set; }
		public List<LineItemAdjustmentDto> Rewards { get; set; }
	}
	
	public class RewardsPendingEvent : GameEvent
	{
	}

	public class ResetEvent : GameEvent
	{
		public enum EventType
		{
			None,
			NeedsReset,
			FinishedReset
		}

		public EventType Type { get; set; }
	}
	
	public class LocationChangedEvent : GameEvent{}
	
	private IdleChestConfigDto _currentChestData;
	private List<IdleChestConfigDto> _allChestData;
	private UpdateEvent _updateEvent;
	private DateTime _chestResetAt;
	private int _baseChestCost;
	private List<String> _locations;
	/// <summary>
	/// Offline coins the player has claimed but that have not yet arrived as collected coins;
	/// offline collect events are credited only up to this amount, and while it is above zero
	/// Update leaves OfflineCoinsCollected unchanged.
	/// </summary>
	private int _pendingOfflineCoinsToAdd;

	public int CoinsCollected { get; private set; }
	public int CoinsRequired { get; private set; }
	public bool HasPendingRewards { get { return CoinsCollected >= CoinsRequired; } }
	public int OfflineCoinsCollected { get; private set; }
	public TimeSpan TimeUntilReset { get { return _chestResetAt - DateTime.UtcNow; } }
	
	public DateTime TimeReset { get { return _chestResetAt; } }
	/// <summary>
	/// True once the stored reset time is now or in the past; Update reads it before it moves the
	/// reset time forward.
	/// </summary>
	public bool NeedsReset { get { return TimeUntilReset.TotalSeconds <= 0; } }
	public int PendingTappedCoins { get; private set; }
	
	public IdleChest(List<IdleChestConfigDto> allChestData, String lastChest, int coinsCount, int savedCoinsCount, DateTime demonMonkeyTime)
	{
		if (allChestData != null)
		{
			_allChestData = allChestData;
			_baseChestCost = SingletonGameObject<GameManager>.Instance.GameVariables.IdleBaseChestCost;

			_updateEvent = new UpdateEvent(this);
			
			InitLocationData(allChestData);

			// Set before Update runs, so the reset branch in Update sees no difference during
			// construction and does not fire.
			_chestResetAt = demonMonkeyTime;
			// Seeds CoinsCollected so the offline calculation inside Update has a baseline: with
			// 120 coins on the server and 30 saved on this device, it starts at 30 and Update then
			// counts 90 offline and leaves 30 collected.
			CoinsCollected = Mathf.Min(coinsCount, savedCoinsCount);
			Update(lastChest, coinsCount, demonMonkeyTime);

			Events.Instance.AddListener<IdleCoin.SpawnPlayerCoinEvent>(HandleIdleCoinSpawnPlayerCoinEvent, false);
			Events.Instance.AddListener<IdleCoin.CollectedEvent>(HandleIdleCoinCollectedEvent, false);
		}
	}
	
	public String ChestId
	{
		get
		{
			return _currentChestData.Key;
		}
	}

	public String ChestVisualsId
	{
		get
		{
			return _currentChestData.Visuals;
		}
	}

	public int Order
	{
		get
		{
			return _currentChestData.Order;
		}
	}

	public String LocationId
	{
		get
		{
			return _currentChestData.Location;
		}
	}

	public int LocationIndex
	{
		get
		{
			// One-based position of the chest's location among the distinct locations in config
			// order; a location not in the list gives 0.
			return _locations.IndexOf( LocationId ) + 1;
		}
	}

	public int LocationCount
	{
		get
		{
			return _locations.Count;
		}
	}
	
	~IdleChest()
	{
		Events.Instance.RemoveListener<IdleCoin.SpawnPlayerCoinEvent>( HandleIdleCoinSpawnPlayerCoinEvent );
		Events.Instance.RemoveListener<IdleCoin.CollectedEvent>( HandleIdleCoinCollectedEvent );
	}
	
	private void HandleIdleCoinSpawnPlayerCoinEvent(IdleCoin.SpawnPlayerCoinEvent e)
	{
		PendingTappedCoins += e.Count;
	}
	
	private void HandleIdleCoinCollectedEvent(IdleCoin.CollectedEvent e)
	{
		if (e.Type == IdleCoin.CoinType.Offline)
		{
			if (_pendingOfflineCoinsToAdd > 0)
			{
				// With 5 claimed coins pending and a collect event of 8, only 5 are added and the
				// pending amount drops to 0, so offline coins beyond the claim are ignored.
				int amountToAdd = Mathf.Min(_pendingOfflineCoinsToAdd, e.Count);
				_pendingOfflineCoinsToAdd = Mathf.Max(_pendingOfflineCoinsToAdd - e.Count, 0);
				AddCoins(amountToAdd);
			}
		}
		else if (e.Type == IdleCoin.CoinType.PlayerSpawned)
		{
			AddCoins(e.Count);
		}
		else if (e.Type == IdleCoin.CoinType.LaneSpawned)
		{
			AddCoins(e.Count);
		}
	}

	public void Update(String lastChest, int coinsCount, DateTime demonMonkeyTime)
	{
		bool firstRun = _currentChestData == null;
		
		// An empty last-chest key starts at the first config entry; otherwise the helper finds the
		// entry whose order follows the last opened chest.
		_currentChestData = !String.IsNullOrEmpty(lastChest) ? IdleModeDataHelper.GetNextChestData(_allChestData, lastChest) : _allChestData[0];

		// The cost scales the base chest cost by the chest multiplier and rounds, so a base of 100
		// with multiplier 1.5 requires 150 coins.
		CoinsRequired = Mathf.RoundToInt((float)(_baseChestCost * _currentChestData.CostMultiplier));
		CalculateOfflineCoinsEarned(coinsCount);
		// Coins not counted as offline stay collected: a total of 150 with CoinsCollected at 140
		// gives 10 offline coins and leaves 140 collected.
		CoinsCollected = Mathf.Max(coinsCount - OfflineCoinsCollected, 0);
		
		Events.Instance.Raise( _updateEvent );
		
		if (CoinsCollected == CoinsRequired)
		{
			Events.Instance.Raise(new RewardsPendingEvent());
		}

		// Only a reset time later than the stored one triggers a reset; this clears both unclaimed
		// and pending offline coins.
		if ((demonMonkeyTime - _chestResetAt).TotalSeconds > 0)
		{
			_chestResetAt = demonMonkeyTime;
			_pendingOfflineCoinsToAdd = 0;
			OfflineCoinsCollected = 0;

			// The popup flag is cleared on every reset except one in the first Update call.
			if (!firstRun)
			{
				SingletonGameObject<PlayerPersistenceManager>.Instance.SetHasSeenIdleDemonMonkeyPopup(false);
			}
			
			Events.Instance.Raise(new ResetEvent { Type = ResetEvent.EventType.FinishedReset });
		}
	}

	public int ClaimOfflineCoins()
	{
		if (OfflineCoinsCollected > 0)
		{
			// Moves unclaimed offline coins into the pending amount so the collect handler can
			// credit them; a second call with nothing new returns the amount still pending.
			_pendingOfflineCoinsToAdd = OfflineCoinsCollected;
			OfflineCoinsCollected = 0;
		}

		return _pendingOfflineCoinsToAdd;
	}

	public int ClaimTappedCoins()
	{
		int amount = PendingTappedCoins;
		PendingTappedCoins = 0;
		return amount;
	}

	private void InitLocationData(List<IdleChestConfigDto> allChestData)
	{
		if (allChestData != null)
		{
			_locations = new List<String>();
			foreach (var data in allChestData)
			{
				if (!_locations.Contains(data.Location))
				{
					_locations.Add(data.Location);
				}
			}
		}
	}
	
	private void AddCoins(int coinCount)
	{
		// Collected coins never go below 0 or above the chest cost, so extra coins past the cost
		// are dropped and the reward event is raised again on each later add.
		CoinsCollected = Mathf.Clamp(CoinsCollected + coinCount, 0, CoinsRequired);
		Events.Instance.Raise( _updateEvent );
		
		if (CoinsCollected == CoinsRequired)
		{
			Events.Instance.Raise(new RewardsPendingEvent());
		}
	}

	private void CalculateOfflineCoinsEarned(int coinsCount)
	{
		if (NeedsReset)
		{
			OfflineCoinsCollected = 0;
		}
		
		// The offline share is recalculated only when no claimed offline coins are still pending
		// and no reset is due.
		if (_pendingOfflineCoinsToAdd == 0 && !NeedsReset)
		{
			OfflineCoinsCollected = Mathf.Max(coinsCount - CoinsCollected, 0);
		}
	}
}
