/*
 * Keeps idle-mode coin production running while the coins panel is shown. Enabling the component
 * starts one coin coroutine per runner plus a once-per-second check-in coroutine, and disabling it
 * stops them all. The component turns itself on and off in response to panel-change and idle-chest
 * reset events. Its listeners are registered in Awake, so they stay active while the component is
 * disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IdleTickManager : MonoBehaviour
{
	private IdleModeManager _idleModeManager;
	private IEnumerator _tickCoroutine;
	private bool _coinsPanelShown;
	private Dictionary<string, RunnerTickCoroutine> _runnerTickCoroutines = new Dictionary<string, RunnerTickCoroutine>();

	private void Init()
	{
		_idleModeManager = SingletonGameObject<GameManager>.Instance.IdleModeManager;
		// Throws if the idle mode manager is missing or not ready, which means it must be ready
		// before this component is enabled.
		if(_idleModeManager != null && _idleModeManager.Ready)
		{
			// While the chest needs a reset, no coroutines start and the component disables
			// itself.
			if(!_idleModeManager.IdleChest.NeedsReset)
			{
				_runnerTickCoroutines.Clear();
				foreach(IdleRunner runner in _idleModeManager.Runners)
				{
					RunnerTickCoroutine runnerTickCoroutine = new RunnerTickCoroutine(runner);
					runnerTickCoroutine.Start(this);
					// Dictionary.Add throws on a duplicate runner ID, so each runner ID must be
					// unique.
					_runnerTickCoroutines.Add(runner.ID, runnerTickCoroutine);
				}

				// Guards against a second check-in coroutine. DeInit sets this back to null so a
				// later Init can start it again.
				if(_tickCoroutine == null)
				{
					_tickCoroutine = TickCoroutine();
					StartCoroutine(_tickCoroutine);
				}
			}
			else
			{
				enabled = false;
			}
		}
		else
		{
			throw new Exception("IdleModeManager is null or not ready");
		}
	}

	private void DeInit()
	{
		foreach(KeyValuePair<string, RunnerTickCoroutine> pair in _runnerTickCoroutines)
		{
			pair.Value.Stop(this);
		}
		_runnerTickCoroutines.Clear();

		if(_tickCoroutine != null)
		{
			StopCoroutine(_tickCoroutine);
			_tickCoroutine = null;
		}
	}

	private IEnumerator TickCoroutine()
	{
		// A single WaitForSeconds instance is reused on every loop.
		var wfs = new WaitForSeconds(1);
		while(true)
		{
			yield return wfs;
			SingletonGameObject<PlayerPersistenceManager>.Instance.SetIdleScreenLastCheckIn(DateTime.UtcNow);
		}
	}

	private void HandleIdleChestResetEvent(IdleChest.ResetEvent e)
	{
		// Re-enables the component only if the coins panel is shown and the chest no longer needs
		// a reset.
		enabled = _coinsPanelShown && !_idleModeManager.IdleChest.NeedsReset;
	}

	private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
	{
		_coinsPanelShown = e.PanelIndex == (int)MapHUD.Panel.Coins;
		// Enabling and disabling here runs Init or DeInit through OnEnable and OnDisable.
		enabled = _coinsPanelShown;
	}

	private void OnEnable()
	{
		Init();
	}

	private void OnDisable()
	{
		DeInit();
	}

	/// <summary>
	/// Registering here rather than in OnEnable keeps these handlers active while disabled, which
	/// is what lets them set enabled back to true.
	/// </summary>
	private void Awake()
	{
		Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
		Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
	}

	private void OnDestroy()
	{
		Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
		Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
	}

	/// <summary>
	/// Holds one runner's coin loop. The iterator is created once in the constructor, and Start and
	/// Stop run it on the host MonoBehaviour.
	/// </summary>
	private class RunnerTickCoroutine
	{
		private IdleRunner _runner;
		private IEnumerator _tickCoroutine;
		private IdleCoin.SpawnRunnerCoinEvent _spawnCoinEvent;
		private IdleCoin.CollectedEvent _coinCollectedEvent;
		private WaitForSeconds _waitForCoin;

		public RunnerTickCoroutine(IdleRunner runner)
		{
			Init(runner);
			_tickCoroutine = TickCoroutine();
			Events.Instance.AddListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
		}

		/// <summary>
		/// Stop removes the level-up listener; the finalizer removes it again only when garbage
		/// collection runs, in case Stop was never called.
		/// </summary>
		~RunnerTickCoroutine()
		{
			Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
		}

		/// <summary>
		/// Called again on each level-up for this runner. It replaces the spawn event and wait, and
		/// the running loop reads these fields on its next pass, so a new spawn time applies from
		/// then on. A null runner leaves the fields unchanged.
		/// </summary>
		private void Init(IdleRunner runner)
		{
			if(runner != null)
			{
				_runner = runner;
				_spawnCoinEvent = new IdleCoin.SpawnRunnerCoinEvent() { RunnerId = _runner.ID, TimeToCollect = _runner.CoinSpawnTime };
				_coinCollectedEvent = new IdleCoin.CollectedEvent() { Type = IdleCoin.CoinType.LaneSpawned, Count = 1 };
				_waitForCoin = new WaitForSeconds(_runner.CoinSpawnTime);
			}
		}

		private IEnumerator TickCoroutine()
		{
			while(true)
			{
				// Each cycle raises the spawn event, waits the runner's coin spawn time, and then
				// raises a one-coin collected event only if the runner is not selected.
				Events.Instance.Raise(_spawnCoinEvent);
				yield return _waitForCoin;
				if(!_runner.IsSelected)
				{
					Events.Instance.Raise(_coinCollectedEvent);
				}
			}
		}
		
		private void HandleIdleRunnerLevelUpEvent(IdleRunner.LevelUpEvent e)
		{
			// Matches by ID because every runner's coroutine receives every level-up event.
			if(e.Runner.ID == _runner.ID)
			{
				Init(e.Runner);
			}
		}

		public void Start(MonoBehaviour monoBehaviour)
		{
			if(_tickCoroutine != null)
			{
				monoBehaviour.StartCoroutine(_tickCoroutine);
			}
		}

		/// <summary>
		/// Besides stopping the loop, this removes the level-up listener so a stopped coroutine no
		/// longer re-initialises itself.
		/// </summary>
		public void Stop(MonoBehaviour monoBehaviour)
		{
			if(_tickCoroutine != null)
			{
				monoBehaviour.StopCoroutine(_tickCoroutine);
			}
			Events.Instance.RemoveListener<IdleRunner.LevelUpEvent>(HandleIdleRunnerLevelUpEvent);
		}
	}
}
