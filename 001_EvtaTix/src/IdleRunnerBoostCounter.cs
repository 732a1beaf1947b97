/*
 * Tracks one runner's boost counter, which rises with Increment and decays over time through
 * Update. Each change passes through UpdateLevel, which moves the multiplier up or down by one
 * level when the counter leaves the current level's coin range. It then clamps the counter into
 * the new range. Two event objects are created once per counter and raised again on each change,
 * and they read the counter's live state.
 */
using System;
using UnityEngine;

public class IdleRunnerBoostCounter
{
	public int BoostMultiplier { get; private set; }
	private IdleModeDataManager.BoostData _boostData;
	private IdleModeDataManager.BoostData.LevelConfigData _levelConfig;
	private string _runnerId = string.Empty;
	public string RunnerId { get { return _runnerId; } }
	public int CounterValue { get; private set; }
	public int CounterLowBound { get; private set; }
	public int CounterMin { get { return _levelConfig.CoinsNeeded.Min; } }
	public int CounterMax { get { return _levelConfig.CoinsNeeded.Max; } }
	public int CounterHighBound { get; private set; }
	public float SecondsToDecay { get { return _boostData.SecondsToDecay; } }
	/// <summary>
	/// True only on the top multiplier level with the counter at that level's maximum.
	/// </summary>
	public bool AtMax { get { return BoostMultiplier == _boostData.GetMaxMultiplier() && CounterValue == CounterMax; } }
	private DateTime _lastDecrementAt;
	private UpdateEvent _updateEvent;
	private MultiplierChangedEvent _multiplierChangedEvent;

	public IdleRunnerBoostCounter(string runnerId, IdleModeDataManager.BoostData boostData)
	{
		_runnerId = runnerId;
		_boostData = boostData;
		BoostMultiplier = 1;
		_levelConfig = _boostData.GetLevelDataForMultiplier(BoostMultiplier);
		// Assumes LevelData is non-empty and ordered, so the first level's minimum and the last
		// level's maximum span the whole counter.
		CounterLowBound = _boostData.LevelData[0].CoinsNeeded.Min;
		CounterHighBound = _boostData.LevelData[_boostData.LevelData.Length - 1].CoinsNeeded.Max;
		_lastDecrementAt = DateTime.UtcNow;
		_updateEvent = new UpdateEvent(this);
		_multiplierChangedEvent = new MultiplierChangedEvent(this);
	}
	
	public void Increment()
	{
		CounterValue++;
		UpdateLevel();
		// The update event is raised on every increment, even when the value was clamped and did
		// not change.
		Events.Instance.Raise(_updateEvent);
	}

	public void Update()
	{
		Decrement();
		UpdateLevel();
		Events.Instance.Raise(_updateEvent);
	}

	/// <summary>
	/// Always raises the multiplier event, even if the multiplier was already 1, but raises no
	/// update event.
	/// </summary>
	public void Reset()
	{
		BoostMultiplier = 1;
		_levelConfig = _boostData.GetLevelDataForMultiplier(BoostMultiplier);
		CounterValue = 0;
		_lastDecrementAt = DateTime.UtcNow;
		Events.Instance.Raise(_multiplierChangedEvent);
	}

	private void Decrement()
	{
		if(CounterValue > 0)
		{
			float timeSinceDecrement = (float)(DateTime.UtcNow - _lastDecrementAt).TotalSeconds;
			// Decay counts whole decay periods, rounded to the nearest integer. For example, with
			// SecondsToDecay 2, 1.2 s gives 0.6, which rounds to 1, and 0.8 s gives 0.4, which
			// rounds to 0.
			int decay = Mathf.RoundToInt(timeSinceDecrement / _boostData.SecondsToDecay);
			// The timestamp resets only when rounding removed something, so short elapsed times
			// accumulate across calls.
			if(decay > 0)
			{
				// This may take the counter below the level minimum or below zero. UpdateLevel
				// clamps it afterwards.
				CounterValue -= decay;
				_lastDecrementAt = DateTime.UtcNow;
			}
		}
	}

	private void UpdateLevel()
	{
		int prevMultiplier = BoostMultiplier;
		// The multiplier changes by at most one step per call. For example, with ranges 0–10,
		// 11–20 and 21–30, a counter on level 3 dropping from 22 to 3 moves to level 2 and is
		// clamped to 11.
		if(CounterValue > _levelConfig.CoinsNeeded.Max)
			BoostMultiplier++;
		else if(CounterValue < _levelConfig.CoinsNeeded.Min)
			BoostMultiplier--;

		_levelConfig = _boostData.GetLevelDataForMultiplier(BoostMultiplier);
		// The multiplier is taken back from the fetched config, so the config lookup decides the
		// final multiplier value.
		BoostMultiplier = _levelConfig.BoostMultiplier;
		CounterValue = Mathf.Clamp(CounterValue, _levelConfig.CoinsNeeded.Min, _levelConfig.CoinsNeeded.Max);
		if(BoostMultiplier != prevMultiplier)
			Events.Instance.Raise(_multiplierChangedEvent);
	}

	/// <summary>
	/// The getters read the owning counter at access time, so handlers see current values rather
	/// than values captured when the event was raised.
	/// </summary>
	public class UpdateEvent : GameEvent
	{
		private IdleRunnerBoostCounter _boostCounter;
		public string RunnerId { get { return _boostCounter.RunnerId; } }
		public int Value { get { return _boostCounter.CounterValue; } }
		public int MinValue { get { return _boostCounter.CounterMin; } }
		public int MaxValue { get { return _boostCounter.CounterMax; } }
		public bool AtMax { get { return _boostCounter.AtMax; } }

		public UpdateEvent(IdleRunnerBoostCounter boostCounter)
		{
			_boostCounter = boostCounter;
		}
	}

	public class MultiplierChangedEvent : GameEvent
	{
		private IdleRunnerBoostCounter _boostCounter;
		public string RunnerId { get { return _boostCounter.RunnerId; } }
		public int BoostMultiplier { get { return _boostCounter.BoostMultiplier; } }

		public MultiplierChangedEvent(IdleRunnerBoostCounter boostCounter)
		{
			_boostCounter = boostCounter;
		}
	}
}
