/*
 * Turns a tapped random reward into an on-screen item and grants the reward when that item
 * arrives. A spawn-obstacle event, while no item is showing, records whether the reward is one
 * life or one hard currency. It then instantiates the item under the reward target, and the item's
 * doober aims at lives, at hard currency, or at idle runner for any other ID. A reward-type
 * collider enter event plays the doober. When the doober completes, it claims the recorded amounts
 * through the idle mode manager and destroys the item.
 */
#region

using EvtaTix.Constants;
using UnityEngine;

#endregion

public class IdleObstacleControl : MonoBehaviour
{
    [SerializeField] private GameObject _itemPrefab;
    [SerializeField] private Transform _rewardItemTarget;
    /// <summary>
    /// Non-null while an item is showing, which blocks new spawns until the item is destroyed.
    /// </summary>
    private GameObject _rewardItem;
    /// <summary>
    /// _life and _hc are the amounts passed to ClaimRandomRewards; each is 1 or 0, set from the
    /// reward ID.
    /// </summary>
    private int _life;
    private int _hc;

    private DooberTarget.DooberType GetDooberTargetForItemId(string itemId)
    {
        // The default for IDs that are neither energy nor hard currency.
        DooberTarget.DooberType type = DooberTarget.DooberType.AcquiredIdleRunner;
        if(itemId == Constants.EnergyItemID)
        {
            type = DooberTarget.DooberType.AcquiredLives;
        }
        else if(itemId == Constants.HardCurrencyItemID)
        {
            type = DooberTarget.DooberType.AcquiredHardCurrency;
        }

        return type;
    }
    
    private GameObject SpawnRewardItem(string itemId, Transform parent)
    {
        var rewardItem = Instantiate(_itemPrefab);
        var rectTransform = rewardItem.GetComponent<RectTransform>();
        rectTransform.SetParent(parent);
        rectTransform.position = Vector3.zero;
        rectTransform.localPosition = Vector3.zero;
        rectTransform.localScale = Vector3.one;
        
        ItemRewardControl control = rewardItem.GetComponent<ItemRewardControl>();
        // The item always shows a quantity of one.
        control.Init(ContentManager.Instance.GetItem(itemId), 1, ItemRewardControl.Type.Other);
        DooberControl doober = rewardItem.GetComponent<DooberControl>();
        doober.Target = GetDooberTargetForItemId(itemId);
                
        return rewardItem;
    }

    private void HandleIdle2DColliderEnterEvent(Idle2DCollider.EnterEvent e)
    {
        if(e.Type == Idle2DCollider.ColliderType.Reward && _rewardItem != null)
        {
            DooberControl doober = _rewardItem.GetComponent<DooberControl>();
            // The claim and the destroy wait for the doober's completion callback.
            doober.Doober(() =>
            {
                SingletonGameObject<GameManager>.Instance.IdleModeManager.ClaimRandomRewards(_life, _hc);
                Destroy(_rewardItem);
            });
        }
    }
    
    private void HandleSpawnObstacleEvent(IdleRandomRewardControl.SpawnObstacleEvent e)
    {
        if(_rewardItem == null)
        {
            _life = e.RewardId == Constants.EnergyItemID ? 1 : 0;
            _hc = e.RewardId == Constants.HardCurrencyItemID ? 1 : 0;
            _rewardItem = SpawnRewardItem(e.RewardId, _rewardItemTarget);
        }
    }
    
    // Mono Functions
    private void Awake()
    {
        Events.Instance.AddListener<Idle2DCollider.EnterEvent>(HandleIdle2DColliderEnterEvent);
        Events.Instance.AddListener<IdleRandomRewardControl.SpawnObstacleEvent>(HandleSpawnObstacleEvent);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<Idle2DCollider.EnterEvent>(HandleIdle2DColliderEnterEvent);
        Events.Instance.RemoveListener<IdleRandomRewardControl.SpawnObstacleEvent>(HandleSpawnObstacleEvent);
    }
}
