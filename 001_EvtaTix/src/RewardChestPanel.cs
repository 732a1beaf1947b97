/*
 * Builds and animates the reward tokens shown when a reward chest opens. Init skins the chest from
 * the chest's content entry, then creates one token and one count control per reward, parked at
 * zero scale under _tokenParent. After that, the panel reacts only to RewardChestPanelEvent
 * messages while it is enabled. Those messages start the open, fade, doober and end-of-flow
 * sequences. Each sequence addresses a slice of _itemGameObjects by firstItem and itemCount, where
 * an itemCount of zero means every token from firstItem to the end.
 */
using EvtaTix.Match.Core;
using EvtaTix.UI;
using EvtaTix.Utilities;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TorneVik.Common;

public class RewardChestPanel : MonoBehaviour
{
    [SerializeField]
    private ItemRewardControl _characterTokenPrefab;

    [SerializeField]
    private ItemRewardControl _itemTokenPrefab;

    [SerializeField]
    private ItemCountControl _characterCountPrefab;

    [SerializeField]
    private ItemCountControl _itemCountPrefab;

    [SerializeField]
    private ItemCountControl _currencyCountPrefab;

    [SerializeField]
    private Transform _tokenParent;

    [SerializeField]
    private Text _itemsCountText;

    [SerializeField]
    private Animator _controller;

    [SerializeField]
    private Text _levelText;

    public Vector3 ChestTransitionToSize;

    /// <summary>
    /// Trigger hashes are computed once, so SetTrigger avoids a string lookup on each call.
    /// </summary>
    private readonly int OPEN = Animator.StringToHash("Open");

    private readonly int HIDE = Animator.StringToHash("Hide");

    [SerializeField]
    private float _chestTransitionSpeed = 0.5f;

    [SerializeField]
    private float _itemTransitionSpeed = 0.25f;

    [SerializeField]
    private float _hardCurrencyCounterSpeed = 0.5f;

    [SerializeField]
    private float _timeBetweenSteps = 0.5f;

    [Header("Chest visuals")]
    [SerializeField]
    private MeshFilter _baseMeshFilter;

    [SerializeField]
    private MeshRenderer _baseMeshRenderer;

    [SerializeField]
    private MeshFilter _lidMeshFilter;

    [SerializeField]
    private MeshRenderer _lidMeshRenderer;

    [SerializeField]
    private Light _highLight;

    [SerializeField]
    private Light _fillLightRight;

    [SerializeField]
    private Light _fillLightLeft;

    [SerializeField]
    private Light _rimLight;

    [SerializeField]
    private Light _interiorLight;

    /// <summary>
    /// Tokens in creation order; the index into this list is the index used by firstItem, itemCount
    /// and the positions lists. Entries can be null when a reward id was not found.
    /// </summary>
    private List<ItemRewardControl> _itemGameObjects = new List<ItemRewardControl>();

    /// <summary>
    /// Ids of character rewards, collected by CreateToken; each one gets an UpdateStats event after
    /// the open and end-of-flow sequences.
    /// </summary>
    private List<string> _characterTokens = new List<string>();

    public float ChestTransitionSpeed
    {
        get
        {
            return _chestTransitionSpeed;
        }
    }

    /// <summary>
    /// Chest visuals are only replaced when the chest id exists and its model carries
    /// RewardChestVisuals; otherwise the meshes, material and lights set on the prefab stay.
    /// </summary>
    public void Init(string chestId, int level, List<LineItemAdjustmentDto> rewards)
    {
        if (ContentManager.Instance.ContainsItemId(chestId))
        {
            ItemEntry item = ContentManager.Instance.GetItem(chestId);
            RewardChestVisuals component = item.Model.GetComponent<RewardChestVisuals>();
            if (component != null)
            {
                _baseMeshFilter.mesh = component.Base;
                _baseMeshRenderer.material = component.Material;
                _lidMeshFilter.mesh = component.Lid;
                _lidMeshRenderer.material = component.Material;
                _highLight.color = component.HighLight.color;
                _highLight.intensity = component.HighLight.intensity;
                _fillLightRight.color = component.FillLightRight.color;
                _fillLightRight.intensity = component.FillLightRight.intensity;
                _fillLightLeft.color = component.FillLightLeft.color;
                _fillLightLeft.intensity = component.FillLightLeft.intensity;
                _rimLight.color = component.RimLight.color;
                _rimLight.intensity = component.RimLight.intensity;
                _interiorLight.color = component.InteriorLight.color;
                _interiorLight.intensity = component.InteriorLight.intensity;
            }
        }
        // Non-character rewards are queued ahead of character rewards, so item tokens come before
        // character tokens in _itemGameObjects.
        List<LineItemAdjustmentDto> list = new List<LineItemAdjustmentDto>();
        list.AddRange(rewards.Where(RewardsHelper.IsNotCharacter));
        list.AddRange(rewards.Where(RewardsHelper.IsCharacter));
        if (_levelText != null)
        {
            _levelText.text = level.ToString();
        }
        // ToDictionary throws if two rewards share a CommodityKey, so each key must be unique.
        PopulateRewards(list.ToDictionary((LineItemAdjustmentDto x) => x.CommodityKey, (LineItemAdjustmentDto x) => x.Quantity));
    }

    /// <summary>
    /// Event types other than the five handled here are ignored.
    /// </summary>
    private void HandleRewardChestPanelEvent(RewardChestPanelEvent e)
    {
        if (e.Type == RewardChestPanelEvent.EventType.BringToForeground)
        {
            RectTransform component = GetComponent<RectTransform>();
            // Moving the panel under the event's parent and enabling the Animator makes it ready
            // for the Open trigger, which the Animator would otherwise miss since Awake disabled
            // it.
            component.SetParent(e.Parent);
            _controller.enabled = true;
        }
        else if (e.Type == RewardChestPanelEvent.EventType.Open)
        {
            StartCoroutine(OpenChestCoroutine(e.TokenPositions, e.FirstItem, e.ItemCount, e.CountPosition));
        }
        else if (e.Type == RewardChestPanelEvent.EventType.FadeOut)
        {
            FadeItems(e.FirstItem, e.ItemCount);
        }
        else if (e.Type == RewardChestPanelEvent.EventType.Doober)
        {
            StartCoroutine(DooberItems(e.FirstItem, e.ItemCount));
        }
        else if (e.Type == RewardChestPanelEvent.EventType.EndOfFlow)
        {
            StartCoroutine(EndFlowCoroutine(e.TokenPositions, e.FirstItem, e.ItemCount, e.CountPosition, e.TargetSize));
        }
    }

    private IEnumerator<WaitForSeconds> OpenChestCoroutine(List<Vector3> positions, int firstItem, int itemCount, Vector3 countPosition)
    {
        if (_itemGameObjects == null)
        {
            Debug.LogError("_itemGameObjects is null");
        }
        if (_itemsCountText == null)
        {
            Debug.LogError("_itemsCountText is null");
        }
        if (_controller == null)
        {
            Debug.LogError("_controller is null");
        }
        // Clamps the range, for example with 5 tokens, firstItem 2 and itemCount 0 (or 9),
        // itemCount becomes 3.
        if (itemCount == 0 || itemCount > _itemGameObjects.Count - firstItem)
        {
            itemCount = _itemGameObjects.Count - firstItem;
        }
        // The label starts at the number of tokens after the first one in the range and counts
        // down as each token is revealed.
        SetItemCount(_itemGameObjects.Count - firstItem - 1);
        WaitForSeconds wfs = new WaitForSeconds(_timeBetweenSteps);
        _controller.enabled = true;
        _controller.SetTrigger(OPEN);
        yield return wfs;
        WaitForSeconds waitForItem = new WaitForSeconds(_itemTransitionSpeed);
        // Null tokens are skipped without waiting, so they add no delay between reveals.
        for (int i = firstItem; i < firstItem + itemCount; i++)
        {
            if (_itemGameObjects[i] != null)
            {
                if (_itemGameObjects[i].CanvasGroup != null)
                {
                    _itemGameObjects[i].CanvasGroup.alpha = 1f;
                }
                _itemGameObjects[i].gameObject.transform.localScale = Vector3.zero;
                // Only a single-token reveal plays the FlyIn animations and the count animation
                // here; with more tokens each one is only made visible and left at zero scale.
                if (itemCount == 1)
                {
                    if (_itemGameObjects[i] is CharacterRewardControl)
                    {
                        ((CharacterRewardControl)_itemGameObjects[i]).UseSurrogateProgressBar();
                    }
                    _itemGameObjects[i].gameObject.transform.localScale = Vector3.zero;
                    _itemGameObjects[i].gameObject.GetComponent<Animator>().SetTrigger("FlyIn");
                    _itemGameObjects[i].CountControl.controller.SetTrigger("FlyIn");
                    _itemGameObjects[i].CountControl.AnimateCount();
                }
                // For example, revealing index 3 of 5 tokens shows 1 still to come.
                SetItemCount(_itemGameObjects.Count - i - 1);
                yield return waitForItem;
            }
        }
        // With no character rewards the sequence ends here; otherwise every character token gets
        // an UpdateStats event, one every _itemTransitionSpeed seconds.
        if (_characterTokens.Count <= 0)
        {
            yield break;
        }
        yield return wfs;
        foreach (string characterTokenId in _characterTokens)
        {
            Events.Instance.Raise(new CharacterRewardControl.UIEvent
            {
                Type = CharacterRewardControl.UIEvent.EventType.UpdateStats,
                TokenId = characterTokenId
            });
            yield return waitForItem;
        }
    }

    private void SetItemCount(int v)
    {
        // Negative values are shown as 0, which happens after the last token, where Count - i - 1
        // drops to 0 or below.
        int num = Mathf.Max(v, 0);
        _itemsCountText.text = num.ToString();
    }

    /// <summary>
    /// Lays the tokens out at their final screen positions after the chest hides. Unlike the open
    /// sequence, all tokens are placed in the same frame without waits.
    /// </summary>
    private IEnumerator<WaitForSeconds> EndFlowCoroutine(List<Vector3> positions, int firstItem, int itemCount, Vector3 countPosition, Vector2 characterSizes)
    {
        if (itemCount == 0 || itemCount > _itemGameObjects.Count - firstItem)
        {
            itemCount = _itemGameObjects.Count - firstItem;
        }
        try
        {
            // Inventory refresh failures are logged rather than thrown, so the hide animation and
            // layout still run.
            RequestManager.UpdateInventory(null);
        }
        catch (System.Exception ex)
        {
            DebugLog.LogError("Error updating inventory: " + ex + ".\nThis is only expected in preview");
        }
        // Ends any earlier override of the displayed hard currency amount, with Amount -1 as the
        // value sent alongside Override false.
        Events.Instance.Raise(new OverrideHardCurrencyVisibleAmount
        {
            Override = false,
            Amount = -1
        });
        WaitForSeconds wfs = new WaitForSeconds(_timeBetweenSteps);
        _controller.enabled = true;
        _controller.SetTrigger(HIDE);
        yield return wfs;
        WaitForSeconds waitForItem = new WaitForSeconds(_itemTransitionSpeed);
        for (int i = firstItem; i < firstItem + itemCount; i++)
        {
            if (_itemGameObjects[i] != null)
            {
                if (_itemGameObjects[i].CanvasGroup != null)
                {
                    _itemGameObjects[i].CanvasGroup.alpha = 0f;
                }
                // The token's Animator is turned off so it cannot overwrite the scale, position
                // and size set by the tweens below.
                _itemGameObjects[i].GetComponent<Animator>().enabled = false;
                LeanTween.scale(_itemGameObjects[i].gameObject, Vector3.one, 0f);
                // A count control is moved to countPosition only for a single token and only when
                // a non-zero position was given; its count animates once the scale tween finishes.
                if (itemCount == 1 && countPosition != Vector3.zero)
                {
                    if (_itemGameObjects[i] is CharacterRewardControl)
                    {
                        ((CharacterRewardControl)_itemGameObjects[i]).UseSurrogateProgressBar();
                    }
                    ItemCountControl countControl = _itemGameObjects[i].CountControl;
                    LeanTween.move(_itemGameObjects[i].CountControl.gameObject, countPosition, _itemTransitionSpeed);
                    LeanTween.scale(_itemGameObjects[i].CountControl.gameObject, Vector3.one, _itemTransitionSpeed).setOnComplete(() => countControl.AnimateCount());
                }
                // positions is indexed relative to firstItem, so it must hold at least itemCount
                // entries.
                LeanTween.move(_itemGameObjects[i].gameObject, positions[i - firstItem], 0f);
                LeanTween.alphaCanvas(_itemGameObjects[i].CanvasGroup, 1f, _itemTransitionSpeed);
                _itemGameObjects[i].GetComponent<RectTransform>().sizeDelta = characterSizes;
                _itemGameObjects[i].GetComponent<ItemRewardControl>().RaysEnabled = false;
            }
        }
        if (_characterTokens.Count <= 0)
        {
            yield break;
        }
        yield return wfs;
        foreach (string characterTokenId in _characterTokens)
        {
            Events.Instance.Raise(new CharacterRewardControl.UIEvent
            {
                Type = CharacterRewardControl.UIEvent.EventType.UpdateStats,
                TokenId = characterTokenId
            });
            yield return waitForItem;
        }
    }

    /// <summary>
    /// Fades tokens and their count controls from alpha 1 to 0 over _itemTransitionSpeed.
    /// </summary>
    private void FadeItems(int firstItem, int itemCount)
    {
        if (itemCount == 0 || itemCount > _itemGameObjects.Count - firstItem)
        {
            itemCount = _itemGameObjects.Count - firstItem;
        }
        LeanTween.value(base.gameObject, delegate (float value)
        {
            // The loop starts at index 0 rather than firstItem, so every token up to the end of
            // the range is faded.
            for (int j = 0; j < firstItem + itemCount; j++)
            {
                if (_itemGameObjects[j] != null)
                {
                    // Groups that are already at alpha 0 are left alone and never brought back up
                    // by the tween.
                    if (_itemGameObjects[j].CanvasGroup != null && _itemGameObjects[j].CanvasGroup.alpha != 0f)
                    {
                        _itemGameObjects[j].CanvasGroup.alpha = value;
                    }
                    if (_itemGameObjects[j].CountControl != null && _itemGameObjects[j].CountControl.CanvasGroup != null && _itemGameObjects[j].CountControl.CanvasGroup.alpha != 0f)
                    {
                        // The count control's Animator is disabled so it cannot overwrite the
                        // alpha being set.
                        _itemGameObjects[j].CountControl.controller.enabled = false;
                        _itemGameObjects[j].CountControl.CanvasGroup.alpha = value;
                    }
                }
            }
        }, 1f, 0.0f, _itemTransitionSpeed);
    }

    /// <summary>
    /// Flies hard currency and character tokens to their doober targets, then counts the displayed
    /// hard currency up to the inventory's gem total, and finally raises RewardChestDooberFinished.
    /// </summary>
    private IEnumerator<WaitForSeconds> DooberItems(int firstItem, int itemCount)
    {
        if (_itemGameObjects != null)
        {
            if (itemCount == 0 || itemCount > _itemGameObjects.Count - firstItem)
            {
                itemCount = _itemGameObjects.Count - firstItem;
            }
            for (int i = firstItem; i < firstItem + itemCount; i++)
            {
                if (_itemGameObjects[i] == null)
                {
                    continue;
                }
                RectTransform itemRt = _itemGameObjects[i].GetComponent<RectTransform>();
                RectTransform targetRt = null;
                // Only HardCurrency and Character tokens have a target; other tokens stay where
                // they are.
                if (DooberTarget.Targets != null && _itemGameObjects[i]._type == ItemRewardControl.Type.HardCurrency)
                {
                    targetRt = DooberTarget.Targets[DooberTarget.DooberType.AcquiredHardCurrency].GetComponent<RectTransform>();
                }
                if (DooberTarget.Targets != null && _itemGameObjects[i]._type == ItemRewardControl.Type.Character)
                {
                    targetRt = DooberTarget.Targets[DooberTarget.DooberType.AcquiredIdleRunner].GetComponent<RectTransform>();
                }
                if (itemRt != null && targetRt != null)
                {
                    LeanTween.move(_itemGameObjects[i].gameObject, targetRt.position, _itemTransitionSpeed);
                    Vector3 vector3 = itemRt.localScale;
                    // Scales the token so its width matches the target, for example an item width
                    // of 200 and a target width of 50 multiply the scale by 0.25.
                    vector3 *= targetRt.sizeDelta.x / itemRt.sizeDelta.x;
                    LeanTween.scale(_itemGameObjects[i].gameObject, vector3, _itemTransitionSpeed);
                }
            }
            yield return new WaitForSeconds(_itemTransitionSpeed);
        }
        if (SingletonGameObject<GameManager>.Exists && SingletonGameObject<GameManager>.Instance.LevelSessionData != null && SingletonGameObject<GameManager>.Instance.InventoryManager != null)
        {
            int hardCurrencyCount = SingletonGameObject<GameManager>.Instance.LevelSessionData.PreRewardHardCurrency;
            int hardCurrencyGoal = SingletonGameObject<GameManager>.Instance.InventoryManager.GetGemsQuantity();
            // The step doubles while the step count halves until no more than 10 steps remain. For
            // example, a difference of 100 goes 50/2, 25/4, 12/8, 6/16, giving shown values start,
            // start+16, … start+96 with a wait of _hardCurrencyCounterSpeed/6 each.
            int hardCurrencySteps = hardCurrencyGoal - hardCurrencyCount;
            int hardCurrencyStep = 1;
            while (hardCurrencySteps > 10)
            {
                hardCurrencyStep <<= 1;
                hardCurrencySteps >>= 1;
            }
            // The loop is skipped when the goal is below the starting amount. Because the last
            // shown value can fall short of the goal, the non-override event afterwards hands the
            // display back.
            while (hardCurrencyCount <= hardCurrencyGoal)
            {
                Events.Instance.Raise(new OverrideHardCurrencyVisibleAmount
                {
                    Override = true,
                    Amount = hardCurrencyCount
                });
                yield return new WaitForSeconds(_hardCurrencyCounterSpeed / Mathf.Max(hardCurrencySteps, 1));
                hardCurrencyCount += hardCurrencyStep;
            }
        }
        Events.Instance.Raise(new OverrideHardCurrencyVisibleAmount
        {
            Override = false,
            Amount = -1
        });
        Events.Instance.Raise(new RewardChestDooberFinished());
    }

    private void PopulateRewards(Dictionary<string, int> rewards)
    {
        // Both lists are rebuilt from scratch, so calling Init again replaces the previous tokens
        // in the lists.
        _characterTokens.Clear();
        _itemGameObjects.Clear();
        foreach (KeyValuePair<string, int> reward in rewards)
        {
            // CreateToken may return null, and the null is kept so indexes stay aligned with the
            // rewards.
            _itemGameObjects.Add(CreateToken(reward.Key, reward.Value));
        }
        SetItemCount(_itemGameObjects.Count);
    }

    private ItemRewardControl CreateToken(string unparsedId, int amount)
    {
        ItemRewardControl itemRewardControl = null;
        ItemCountControl itemCountControl = null;
        ItemRewardControl.Type type = ItemRewardControl.Type.Other;
        string text;
        Dictionary<string, BoosterType> boostersCommodityDic = BoosterUtils.BoostersCommodityDic;
        // Booster commodity keys are turned into their BoosterType name before the content lookup;
        // any other key is used as it is.
        if (boostersCommodityDic.ContainsKey(unparsedId))
        {
            text = boostersCommodityDic[unparsedId].ToString();
        }
        else
        {
            text = unparsedId;
        }
        if (ContentManager.Instance.ContainsItemId(text))
        {
            ItemRewardControl itemRewardControl2 = _itemTokenPrefab;
            ItemCountControl itemCountControl2 = _itemCountPrefab;
            int count = 0;
            // The starting count depends on the kind of reward: the pre-reward hard currency for
            // currency, 0 for characters, and the current inventory quantity otherwise. Without a
            // GameManager the fallbacks are 0 and 1.
            if (RewardsHelper.IsHardCurrency(text))
            {
                type = ItemRewardControl.Type.HardCurrency;
                itemCountControl2 = _currencyCountPrefab;
                count = (SingletonGameObject<GameManager>.Exists ? SingletonGameObject<GameManager>.Instance.LevelSessionData.PreRewardHardCurrency : 0);
            }
            else if (RewardsHelper.IsCharacter(text))
            {
                type = ItemRewardControl.Type.Character;
                itemRewardControl2 = _characterTokenPrefab;
                itemCountControl2 = _characterCountPrefab;
                _characterTokens.Add(text);
                count = 0;
            }
            else
            {
                // The inventory is queried with the original key, not the booster-mapped id.
                count = (SingletonGameObject<GameManager>.Exists ? SingletonGameObject<GameManager>.Instance.InventoryManager.GetCommodityItemQuantity(unparsedId) : 1);
            }
            itemRewardControl = Object.Instantiate(itemRewardControl2);
            if (itemRewardControl != null)
            {
                SizeToZero(itemRewardControl.gameObject.GetComponent<RectTransform>());
                itemRewardControl.Init(ContentManager.Instance.GetItem(text), amount, type);
            }
            itemCountControl = Object.Instantiate(itemCountControl2);
            if (itemCountControl != null)
            {
                SizeToZero(itemCountControl.gameObject.GetComponent<RectTransform>());
                int countInc = amount;
                // The lives increment is capped at the room left below the cap, for example cap 5,
                // count 3 and amount 4 give countInc 2.
                if (SingletonGameObject<GameManager>.Exists && text == "Life")
                {
                    int livesCap = SingletonGameObject<GameManager>.Instance.InventoryManager.GetLivesCap();
                    countInc = Mathf.Clamp(livesCap - count, 0, amount);
                }
                itemCountControl.Init(ContentManager.Instance.GetItem(text), count, countInc);
                if (itemRewardControl != null)
                {
                    itemRewardControl.CountControl = itemCountControl;
                }
            }
        }
        else
        {
            // With no content entry no token or count control is created, and null is returned.
            Debug.LogWarningFormat("Cannot find item with id '{0}'in ContentManager", text);
        }
        return itemRewardControl;
    }

    private void SizeToZero(RectTransform rt)
    {
        // Reparenting can change the RectTransform's size, so the prefab's sizeDelta is saved and
        // restored. The token is then centred at zero scale so it stays invisible until a sequence
        // scales it up.
        if (rt != null)
        {
            Vector2 sizeDelta = rt.sizeDelta;
            rt.SetParent(_tokenParent);
            rt.sizeDelta = sizeDelta;
            rt.localPosition = Vector3.zero;
            rt.localScale = Vector3.zero;
        }
    }

    private void OnEnable()
    {
        // Chest events are only handled while the panel is enabled.
        Events.Instance.AddListener<RewardChestPanelEvent>(HandleRewardChestPanelEvent, false);
    }

    private void OnDisable()
    {
        Events.Instance.RemoveListener<RewardChestPanelEvent>(HandleRewardChestPanelEvent);
    }

    private void Awake()
    {
        // The chest Animator is off until an event enables it, so it does not play on its own when
        // the panel loads.
        _controller.enabled = false;
    }
}
