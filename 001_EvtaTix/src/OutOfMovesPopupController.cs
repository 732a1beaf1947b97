/*
 * Runs the popup shown when a match session runs out of moves, letting the player buy a moves
 * bundle, watch a rewarded video or give up. Init increments the session's out-of-moves count and
 * picks a bundle: a free-continue bundle if the player holds a free-continue item, otherwise one
 * chosen by that count. It then fills in the price and rewards, starts a visible countdown and
 * raises the OutOfMoves level event. Buying goes straight to a purchase request when the bundle is
 * affordable, or through a store popup whose callbacks resume the flow. A completed purchase or a
 * verified rewarded ad raises ExitDanger and MovePurchased, then closes the popup.
 */
using EvtaTix;
using EvtaTix.Enumerations;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EvtaTix.Store;
using EvtaTix.Geo;
using EvtaTix.Match.Core;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using EvtaTix.Ads;

public class OutOfMovesPopupController : PopupController, StorePopupEventHandler
{
    /// <summary>
    /// Seconds on the countdown. UpdateCounter shows 15 down to 0, which is sixteen values one
    /// second apart.
    /// </summary>
    private const int CONTINUE_TIME = 15;

    [SerializeField] private Button _confirmButton = null;
    [SerializeField] private Button _giveUpButton = null;
    [SerializeField] private Text _currencyAmountText = null;
    [SerializeField] private Text _currencyBalanceText = null;
    [SerializeField] private Text _timerText = null;
    [SerializeField] private GameObject _widgetRoot = null;
    [SerializeField] private GameObject _adsWidgetRoot = null;
    [SerializeField] private GameObject _freeContinueBanner;
    [SerializeField] private GameObject _continueCostParent;
    [SerializeField] private GridLayoutGroup _layout = null;
    [SerializeField] private AudioIdentifier[] _randomLoseAudioList = null;

    /// <summary>
    /// The bundle on offer. If the lookup fails, Init returns early, before buttons are registered,
    /// the countdown starts or base Init runs.
    /// </summary>
    private BundleInfo _buyableItem = null;
    private AdsWidget _adsWidget;
    private int _counter;
    private int _levelId;
    private int _difficultyId;

    public override InteractableUIElement Init()
    {
        // Increment out of moves count at the start of the popup, without it the level end
        // would increment when when the player completes the level.
        SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentOutOfMovesCount += 1;

        _counter = CONTINUE_TIME;
        _levelId = SingletonGameObject<BoardManager>.Instance.CurrentSession.LevelId;
        _difficultyId = SingletonGameObject<BoardManager>.Instance.CurrentSession.Difficulty;

        // check free continue
        string bundleId;
        // Holding a free-continue item swaps the price display for the free banner and selects the
        // free bundle.
        if (GameStoreData.Instance.GetItemBalance(Constants.FreeContinueItemID) > 0)
        {
            bundleId = "FIVE_MOVES_FREE";
            _freeContinueBanner.SetActive(true);
            _continueCostParent.SetActive(false);
        }
        else
        {
            // The bundle depends on how many times this session has run out of moves, so a second
            // out-of-moves can offer a different pack.
            bundleId = GameStoreUtils.GetBundleIdForMovesPack(SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentOutOfMovesCount);
            _freeContinueBanner.SetActive(false);
            _continueCostParent.SetActive(true);
        }
        _buyableItem = GameStoreData.Instance.GetBundleInfo(bundleId);
        if (_buyableItem == null)
        {
            DebugLog.LogError("Could not find buyable item for id " + bundleId);
            return this;
        }

        // Show the hard currency being used
        Dictionary<string, int> costMap = GameStoreUtils.GetCostMapForBundleId(_buyableItem.BundleId);
        int diamondCost = 0;
        // If the bundle has no hard-currency cost, TryGetValue leaves diamondCost at 0, so the
        // label shows 0.
        costMap.TryGetValue(Constants.HardCurrencyItemID, out diamondCost);
        _currencyAmountText.text = diamondCost.ToString();

        // Show the reward the player will get
        Dictionary<string, int> rewardMap = GameStoreUtils.GetRewardMapForBundleId(_buyableItem.BundleId);
        // Adds one booster display to the grid for each reward entry, showing its sprite and
        // amount.
        foreach (KeyValuePair<string, int> rewardEntry in rewardMap)
        {
            var comp = UIManager.Instance.AddComponent<BoosterDisplayComponent>(_layout.gameObject);
            comp.Init(ContentManager.Instance.GetSprite(rewardEntry.Key), rewardEntry.Value);
        }

        Refresh();
        StartCoroutine(UpdateCounter());

        RegisterInteractableElements(_confirmButton, _giveUpButton);
        // The ads widget does not exist yet at this point, so only the two registered buttons are
        // enabled here.
        SetInteractablesAndWidgetEnabled(true);

        // The ad listener and widget are added only when the Moves placement is enabled. OnDestroy
        // removes the listener in either case.
        if (SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdEnabled(RewardedVideoPlacement.Moves))
        {
            Events.Instance.AddListener<IncentivizedAdEvent>(OnRewardedAdEvent);

            _adsWidget = UIManager.Instance.AddWidget<AdsWidget>(_adsWidgetRoot);
            _adsWidget.Init(RewardedVideoPlacement.Moves);
        }

        SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.PauseMusic(0f);
        SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.Play(AudioIdentifier.OUT_OF_MOVES_M_PIECE, false);
        // Guarded so that an empty list plays no lose sound. The index is drawn with 0 and the
        // array length as bounds.
        if (_randomLoseAudioList.Length > 0)
        {
            int randomIndex = SingletonGameObject<RandomNumberManager>.Instance.Range(0, _randomLoseAudioList.Length);
            SingletonGameObject<AudioManager>.Instance.PlaySound(_randomLoseAudioList[randomIndex]);
        }

        Events.Instance.Raise(new LevelEvent() {
            LevelID = _levelId,
            DifficultyID = _difficultyId,
            Type = LevelEvent.EventType.OutOfMoves,
            MovesMade = SingletonGameObject<BoardManager>.Instance.CurrentSession.MovesMade,
            Bundle = _buyableItem
        });
        Events.Instance.Raise(new GameModeAnimationEvent(GameModeAnimationEvent.AnimType.EnterDanger));

        return base.Init();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Events.Instance.RemoveListener<IncentivizedAdEvent>(OnRewardedAdEvent);
    }

    protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
    {
        base.TransitionIn(PopupAnimationState.OutofMoveEnter);
    }

    protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
    {
        base.TransitionOut(PopupAnimationState.OutofMoveExit);
    }

    protected override void HandleBackSoftButton()
    {
        // disable dismissing popup with back button
    }

    /// <summary>
    /// Locks input and sends the ads widget out before the base close, so nothing can be tapped
    /// during the exit animation.
    /// </summary>
    protected override void ClosePopup(Action callback = null)
    {
        SetInteractablesAndWidgetEnabled(false);

        // remove the ads module if active
        if (_adsWidget != null)
        {
            _adsWidget.EnableInteractables(false);
            _adsWidget.TransitionOut();
        }

        base.ClosePopup(callback);
    }

    /// <summary>
    /// Keeps the popup's buttons and the ads widget in the same enabled state, and skips the widget
    /// when ads were not set up.
    /// </summary>
    private void SetInteractablesAndWidgetEnabled(bool enabled)
    {
        SetInteractablesEnabled(enabled);

        if (_adsWidget != null)
        {
            _adsWidget.EnableInteractables(enabled);
        }
    }

    public override void Refresh()
    {
        _currencyBalanceText.text = GameStoreData.Instance.GetItemBalance(Constants.HardCurrencyItemID).ToString();
        base.Refresh();
    }

    public void OnContinuePlaying()
    {
        SetInteractablesAndWidgetEnabled(false);

        // An affordable bundle is bought directly. Otherwise the store opens, and
        // StorePopupPurchaseSucceeded retries the purchase afterwards.
        if (_buyableItem.CanAfford()) // Ok, let's buy more moves!
        {
            RequestPurchaseRetryBundle();
        }
        else
        {// Oh, this is going to hurt... >< They didn't have enough gold
            StorePopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>();
            popup.Init("lowfunds_outofmoves", true, this);
        }
    }

    /// <summary>
    /// The success path passes the bundle on so that the MovePurchased event records it. The error
    /// path unlocks input and shows an error popup.
    /// </summary>
    private void RequestPurchaseRetryBundle()
    {
        SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyMovesBundle(_buyableItem.BundleId,
            () => { OnMovesPurchased(_buyableItem); },
            OnTransactionError);
    }

    public void OnGiveup()
    {
        SetInteractablesAndWidgetEnabled(false);
        
        // In a ladder event, giving up first needs confirmation. The callback is handed to the
        // confirm popup, and this popup's input is unlocked in case the player backs out.
        bool isLadderMarker = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.IsLadderEvent;
        Action giveUpCallback = () =>
        {
            ClosePopup();
            Events.Instance.Raise(new LevelEvent()
            {
                LevelID = _levelId,
                DifficultyID = _difficultyId,
                Type = LevelEvent.EventType.GiveUp
            });
        };

        if (!isLadderMarker)
        {
            giveUpCallback.Invoke();
        }
        else
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<SPEventQuitConfirmPopupController>().Init(giveUpCallback);
            SetInteractablesAndWidgetEnabled(true);
        }
    }

    /// <summary>
    /// The first pass skips the tick sound, so ticks start on the second second, while the counter
    /// sound plays on every pass. The loop shows 0 and then ends without closing anything itself.
    /// </summary>
    private IEnumerator UpdateCounter()
    {
        bool firstAudioTickSkipped = false;
        while (_counter >= 0)
        {
            if (firstAudioTickSkipped)
            {
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.COUNTDOWN_TICK);
            }
            else
            {
                firstAudioTickSkipped = true;
            }
            _timerText.text = _counter.ToString();
            _counter--;

            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.OUT_OF_MOVES_COUNTER);

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// purchaseBundle is null when moves come from a rewarded ad, so that event carries no bundle.
    /// </summary>
    private void OnMovesPurchased(BundleInfo purchaseBundle = null)
    {
        Events.Instance.Raise(new GameModeAnimationEvent(GameModeAnimationEvent.AnimType.ExitDanger));
        Events.Instance.Raise(new LevelEvent()
        {
            LevelID = _levelId,
            DifficultyID = _difficultyId,
            Type = LevelEvent.EventType.MovePurchased,
            Bundle = purchaseBundle
        });

        // Resumes the music that Init paused before playing the out-of-moves piece.
        SingletonGameObject<AudioManager>.Instance.GlobalMusicPlayer.UnPauseMusic(0f);
        ClosePopup();
    }

    private void OnTransactionError()
    {
        SetInteractablesAndWidgetEnabled(true);

        ErrorPopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>();
        popup.Init(I2.Loc.ScriptLocalization.Get("UI_Purchase_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
    }

    public void StorePopupPurchaseCanceled()
    {
        SetInteractablesAndWidgetEnabled(true);
    }

    public void StorePopupPurchaseSucceeded()
    {
        // Updates the balance label with the newly bought currency before checking whether the
        // bundle is affordable.
        Refresh();
        if (_buyableItem.CanAfford()) // Ok, let's buy more moves!
        {
            RequestPurchaseRetryBundle();
        }
        else
        {
            SetInteractablesAndWidgetEnabled(true);
        }
    }

    private void OnRewardedAdEvent(IncentivizedAdEvent msg)
    {
        // Any ad event unlocks input. Only a verified ad grants the rewarded number of moves
        // through a SessionEvent and then closes the popup.
        SetInteractablesAndWidgetEnabled(true);

        if (msg.EventType == IncentivizedAdEvent.Type.IncentivizedVerified)
        {
            Events.Instance.Raise(new SessionEvent() { AddMove = SingletonGameObject<GameManager>.Instance.AdsManager.RewardVideoMovesAmount });
            OnMovesPurchased();
        }
    }
}
