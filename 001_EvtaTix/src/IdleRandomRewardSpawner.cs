/*
 * Rolls for a random reward at intervals while enabled, and spawns one tappable reward object each
 * time a roll succeeds. OnEnable starts the roll loop only if the GameManager exists, its idle
 * mode manager is ready and the chest needs no reset; otherwise it turns the component off.
 * OnDisable stops the loop. The enabled state follows the map HUD, on only for panel 1, and chest
 * reset events, off while the chest needs a reset. Each pass waits, rolls against the percentage
 * reward chance, picks hard currency or energy by weight, and places the object at the parent's
 * origin.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Constants;
using UnityEngine;

#endregion

public class IdleRandomRewardSpawner : MonoBehaviour
{
    [SerializeField] private GameObject _randomRewardPrefab;
    [SerializeField] private RectTransform _randomRewardParent;
    private IEnumerator _spawnerCoroutine;
    private IdleModeDataManager.AllRandomRewardData _data;
    /// <summary>
    /// Seeded once in Awake and used for the chance and weight rolls; wait times use
    /// UnityEngine.Random instead.
    /// </summary>
    private System.Random _rand;

    /// <summary>
    /// The sum of both weights. A roll below the hard currency weight picks hard currency.
    /// </summary>
    private int _totalWeights;

    private IEnumerator SpawnerCoroutine()
    {
        _data = SingletonGameObject<GameManager>.Instance.IdleModeManager.GetRandomRewardData();
        _totalWeights = _data.HcRewardChance + _data.LifeRewardChance;
        
        float timeSinceIdleScreenLastCheckIn = (float)(DateTime.UtcNow - SingletonGameObject<PlayerPersistenceManager>.Instance.GetIdleScreenLastCheckIn()).TotalSeconds;
        // If the last idle-screen check-in was at least the cooldown ago, the first wait is the
        // instant-reward delay. For example, with a 600 s cooldown and 900 s elapsed, the instant
        // delay applies; otherwise the first wait is a normal random tick.
        float waitTime = timeSinceIdleScreenLastCheckIn >= _data.InstantRewardCooldown ? _data.InstantRewardDelay : UnityEngine.Random.Range(_data.RollTickMin, _data.RollTickMax);
        
        while (true)
        {
            yield return new WaitForSeconds(waitTime);
            // Next(0, 100) gives 0 to 99, so RewardChance acts as a percentage: a value of 30
            // succeeds on 30 of the 100 values.
            if(_rand.Next(0, 100) < _data.RewardChance)
            {
                // With weights of 1 for hard currency and 3 for life, r runs from 0 to 3 and only
                // r = 0 picks hard currency, a 25% chance.
                int r = _rand.Next(0, _totalWeights);
                string rewardId = r < _data.HcRewardChance ? Constants.HardCurrencyItemID : Constants.EnergyItemID; 

                var rewardItem = Instantiate(_randomRewardPrefab);
                RectTransform rectTransform = rewardItem.GetComponent<RectTransform>();
                rectTransform.SetParent(_randomRewardParent);
                rectTransform.localPosition = Vector3.zero;
                rectTransform.localScale = Vector3.one;
                rectTransform.localRotation = Quaternion.identity;

                IdleRandomRewardControl control = rewardItem.GetComponent<IdleRandomRewardControl>();
                control.Init(rewardId, _data.RewardLifetime);
            }
            
            waitTime = UnityEngine.Random.Range(_data.RollTickMin, _data.RollTickMax);
        }
    }
    
    private void HandleIdleChestResetEvent(IdleChest.ResetEvent e)
    {
        enabled = !SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest.NeedsReset;
    }
    
    private void HandleMapHudPanelChangedEvent(MapHUD.PanelChangedEvent e)
    {
        enabled = e.PanelIndex == 1;
    }
    
    private void OnEnable()
    {
        // The null check on the coroutine keeps a repeated OnEnable from starting a second loop.
        if (SingletonGameObject<GameManager>.Exists && 
            SingletonGameObject<GameManager>.Instance.IdleModeManager.Ready && 
            SingletonGameObject<GameManager>.Instance.IdleModeManager.IdleChest.NeedsReset == false && 
            _spawnerCoroutine == null)
        {
            _spawnerCoroutine = SpawnerCoroutine();
            StartCoroutine(_spawnerCoroutine);
        }
        else
        {
            enabled = false;
        }
    }
    
    private void OnDisable()
    {
       if(_spawnerCoroutine != null)
       {
           StopCoroutine(_spawnerCoroutine);
           _spawnerCoroutine = null;
       }
    }

    private void Awake()
    {
        // The ?? keeps any existing generator; the seed is the local clock ticks cast to int.
        _rand = _rand ?? new System.Random((int)DateTime.Now.Ticks);
        
        Events.Instance.AddListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
        Events.Instance.AddListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
    }
    
    private void OnDestroy()
    {
        Events.Instance.RemoveListener<IdleChest.ResetEvent>(HandleIdleChestResetEvent);
        Events.Instance.RemoveListener<MapHUD.PanelChangedEvent>(HandleMapHudPanelChangedEvent);
    }
}
