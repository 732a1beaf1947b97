/*
 * Drives the map screen's play button, background and automatic popups. Start subscribes to
 * events, forces a first UI refresh and starts two endless loops: a one-second status check and a
 * ten-minute puzzle data refresh. The UI switches between the normal play button and the ToC
 * button whenever TempleOfChampionsDataManager reports running and all puzzles are completed;
 * _lastRefreshToC records the mode last drawn, so buttons and background are rebuilt only when it
 * flips. Play requests end in DisplayPrelevelPopup, which picks the ToC puzzle or the current
 * location puzzle, or else refreshes puzzle data and retries once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using System;
using TorneVik.Client.Services;
using Pantheon.PuzzleEngine.Model;
using Pantheon.Common.Modules;
using Pantheon.PuzzleEngine.CellEngine;
using Pantheon.PuzzleEngine;
using Pantheon.Common.Modules.Puzzles;
using Cymetec;
using Pantheon;
using Pantheon.Common.Modules.PuzzleScape;
using TorneVik.Common.Modules.Chat;
using TorneVik.Client.Purchasing;
using TorneVik.Common.Modules;
using TorneVik.Common;
using TorneVik.Common.Dtos;

public class LocationController : SingletonGameObject<LocationController>
{
	[SerializeField]
	Button _playButton;

	[SerializeField]
	Button _playButtonToC;

	[SerializeField]
	Text _bonusTextToC;

	[SerializeField]
	Transform _bgParentTransform;

	[SerializeField]
	RectTransform _bgParallaxReferenceTransform;

	/// <summary>
	/// The mode RefreshUi last drew. HandlePlayButtonObscuration also reads it to restore the
	/// matching button.
	/// </summary>
	bool _lastRefreshToC = false;

	private const int PUZZLE_POLL_DELAY_SECONDS = 600; // 10 minutes

	private const float PAUSE_TIME_BEFORE_PRELVL_POPUP = 1.0f;

	/// <summary>
	/// Handle to the pending delayed pre-level coroutine, kept so a panel change can stop it; null
	/// when nothing is pending.
	/// </summary>
	private IEnumerator _pauseBeforePrelvlPopup;

	void Start()
	{
		Events.Instance.AddListener<MapHudPlayButtonObscured>(HandlePlayButtonObscuration);
		Events.Instance.AddListener<AndroidBackButtonEvent>(HandleBackButton);
		Events.Instance.AddListener<PopupEvent>(CheckToShowPopups);
		Events.Instance.AddListener<PuzzleProgressDataUpdatedEvent>(CheckStatus);
		Events.Instance.AddListener<MapHudPanelChangedEvent>(HandlePanelChangedEvent);
		
		// The refresh is forced because _lastRefreshToC starts false, so an unforced call in the
		// non-ToC state would draw nothing.
		RefreshUi (true);

		// Called directly as well as subscribed, so the ToC checks run once even if no PopupEvent
		// arrives.
		CheckToShowPopups();

		StartCoroutine(CheckStatus_Routine());
		StartCoroutine (PollPuzzleData_Routine ());
		
		RequestManager.UpdateInventory();
	}

	/// <summary>
	/// Runs for the life of the component. RefreshUi rebuilds only on a mode change, so most ticks
	/// just evaluate the conditions and the popup checks.
	/// </summary>
	private IEnumerator CheckStatus_Routine() {
        WaitForSeconds wfs = new WaitForSeconds(1f);
        while (true) {
            CheckStatus();

            yield return wfs;
        }
    }

    /// <summary>
    /// Shared by the one-second loop, the puzzle data refresh callbacks and
    /// PuzzleProgressDataUpdatedEvent; the optional parameter lets it also serve as an event
    /// handler.
    /// </summary>
    private void CheckStatus(PuzzleProgressDataUpdatedEvent ev = null) {
		RefreshUi();
        CheckToShowToCInfo();
		CheckToShowToCEnded();
    }

	IEnumerator PollPuzzleData_Routine ()
	{
		var wfs = new WaitForSeconds (PUZZLE_POLL_DELAY_SECONDS);

		// The wait comes first, so the first refresh happens ten minutes after Start, not
		// immediately.
		while (true) {
			yield return wfs;

			SingletonGameObject<PlayerPersistenceManager>.Instance.UpdateAllPuzzleData(() => {
                CheckStatus();
            });
        }
	}

	/// <summary>
	/// Example: once ToC is running and all puzzles are done, the next call hides the normal
	/// button, shows the ToC button with its display number and bonus stars, and loads the ToC
	/// background. Later calls in the same mode do nothing until the mode flips or force is passed.
	/// </summary>
	public void RefreshUi(bool force=false)
	{
		var toc = SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager;
		if(toc.IsRunning() && SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles) {
			if(!_lastRefreshToC || force) {
				_lastRefreshToC = true;
				_playButton.gameObject.SetActive(false);
				_playButtonToC.gameObject.SetActive(true);
				var levelNum = toc.GetPuzzleDisplayNumber();
				_playButtonToC.GetComponentInChildren<Localiser>().UpdateText("LevelButtonToC", levelNum);
				_bonusTextToC.GetComponent<Localiser>().UpdateText("ToCPlusStarsBonus", SingletonGameObject<GameManager>.Instance.GameVariables.TempleOfChampionsBonusStars);
				CreateLocationBackground(); 
			}
		}
		else if(_lastRefreshToC || force)
		{
			_lastRefreshToC = false;
			_playButtonToC.gameObject.SetActive (false);
			_playButton.gameObject.SetActive(true);
			var locIndex = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetCurrentLocationIndex();
			var locationId = SingletonGameObject<GameManager>.Instance.LocationDataManager.GetLocationId(locIndex);
			var index = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetCurrentPuzzleIndex();
			var puzzle = SingletonGameObject<GameManager>.Instance.LocationDataManager.GetPuzzle (locationId, index);
			// The level number shown comes from the puzzle's content item, not from the location
			// and puzzle indices.
			int levelNum = SingletonGameObject<GameManager>.Instance.LocationDataManager.GetLevelDisplayNumberForFullId(puzzle.ContentItem);
			_playButton.GetComponentInChildren<Localiser> ().UpdateText ("LevelButton", levelNum);
			CreateLocationBackground();
		} 
	}

	private void CheckToShowPopups(PopupEvent ev = null) {
		CheckToShowToCInfo();
		CheckToShowToCEnded();
	}

    /// <summary>
    /// Opens the ToC info popup only while no popup is showing and the seen flag is unset, and sets
    /// the flag when it does. Whenever the ToC condition is false, the flag is cleared so a later
    /// run can show the popup again.
    /// </summary>
    private void CheckToShowToCInfo() {
        if (SingletonGameObject<UIManager>.Instance.PopupCount > 0) {
            return;
        }

		if(SingletonGameObject<PlayerPersistenceManager>.Instance.HasSeenTempleOfChampionsInfo()) {
			return;
		}
			
		if(SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager.IsRunning() && SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles) {
			SingletonGameObject<PlayerPersistenceManager>.Instance.SetSeenTempleOfChampionsInfo(true);
			SingletonGameObject<UIManager>.Instance.OpenPopup<TempleOfChampionsInfoPopupController>().Init();
        }
		else {
			SingletonGameObject<PlayerPersistenceManager>.Instance.SetSeenTempleOfChampionsInfo(false);
		}
        // Only a check that gets past both guards drops the PopupEvent subscription
        // (DisplayPrelevelPopup drops it too); after that, only the one-second loop repeats these
        // checks.
        Events.Instance.RemoveListener<PopupEvent>(CheckToShowPopups);
    }

	/// <summary>
	/// Pairs with the info check: once the seen flag is set and ToC is no longer running, the ended
	/// popup opens and the flag is reset, so the ended popup follows a seen info popup once.
	/// </summary>
	private void CheckToShowToCEnded() {
		if (SingletonGameObject<UIManager>.Instance.PopupCount > 0 || SingletonGameObject<PlayerPersistenceManager>.Instance.HasSeenTempleOfChampionsInfo() == false) {
            return;
        }

		if(!SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager.IsRunning()) {
			SingletonGameObject<UIManager>.Instance.OpenPopup<TempleOfChampionsEndedPopupController>().Init();
			SingletonGameObject<PlayerPersistenceManager>.Instance.SetSeenTempleOfChampionsInfo(false);
		}
        Events.Instance.RemoveListener<PopupEvent>(CheckToShowPopups);
    }

	/// <summary>
	/// Handles RewardsController.ClosedEvent and unsubscribes itself, so it runs once per
	/// subscription. If the tutorial allows it, the delayed pre-level popup is queued unless ToC is
	/// active and its info is still unseen. Otherwise it only turns the tutorial permission back on
	/// for next time.
	/// </summary>
	public void RewardClosed(RewardsController.ClosedEvent e)
	{
		Events.Instance.RemoveListener<RewardsController.ClosedEvent>(RewardClosed);
		if (SingletonGameObject<LocationController>.Exists)
		{
			bool hasSeenToC = SingletonGameObject<PlayerPersistenceManager>.Instance.HasSeenTempleOfChampionsInfo();
			
			bool isToC = SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager.IsRunning() && SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles;
			if (SingletonGameObject<GameManager>.Instance.TutorialManager.CanShowPreLevelPopup) {
				if(!isToC || hasSeenToC) {
					SingletonGameObject<LocationController>.Instance.OnPlayButtonIgnorePopup();
				}
			} else {
				SingletonGameObject<GameManager>.Instance.TutorialManager.CanShowPreLevelPopup = true;
			}

			// Ensure map buttons are enabled regardless of state.
			MapHUD hud = FindObjectOfType<MapHUD>();
			if (hud != null) {
				hud.SetHomeButtonsInteractive(true);
			}
		}
	}
	
	/// <summary>
	/// Starts the one-second delayed pre-level popup and keeps its handle so
	/// HandlePanelChangedEvent can cancel it.
	/// </summary>
	public void OnPlayButtonIgnorePopup()
	{
		_pauseBeforePrelvlPopup = PauseBeforePopup();
        StartCoroutine(_pauseBeforePrelvlPopup);
	}

	/// <summary>
	/// Presses are ignored while any popup is open.
	/// </summary>
	public void OnPlayButton()
	{
		if (SingletonGameObject<UIManager>.Instance.PopupCount > 0) {
			return;
		}

		DisplayPrelevelPopup();
    }

	/// <summary>
	/// A puzzle's content item names its level as "Level" and the level id.
	/// </summary>
	private static int GetLevelId(PuzzleDto puzzle) {
		// Example: the content item "Level42" gives 42. Any other prefix or a non-numeric
		// remainder makes int.Parse throw.
		return int.Parse(puzzle.ContentItem.Substring("Level".Length));
	}

	/// <summary>
	/// secondTry marks the call made after a puzzle data refresh. When all puzzles are complete and
	/// ToC is not active, the first call refreshes the data and calls itself once; that second call
	/// opens the end-of-content popup only if no other popup is showing.
	/// </summary>
	private void DisplayPrelevelPopup(bool secondTry = false) {
		// Keeps a pre-level popup from opening over the ToC info popup.
		if (SingletonGameObject<UIManager>.Instance.IsPopupActive<TempleOfChampionsInfoPopupController>()) {
			return;
		}

		if(SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager.IsRunning() && SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles) {
			var toc = SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager;
			var puzzle = toc.GetCurrentPuzzle();
			SingletonGameObject<UIManager>.Instance.OpenPopup<PreLevelPopupController>().Init(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId, GetLevelId(puzzle));
		} else if (!SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles) {
			var locIndex = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetCurrentLocationIndex();
			var locationId = SingletonGameObject<GameManager>.Instance.LocationDataManager.GetLocationId(locIndex);
			var index = SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.GetCurrentPuzzleIndex();
			var puzzle = SingletonGameObject<GameManager>.Instance.LocationDataManager.GetPuzzle (locationId, index);
			SingletonGameObject<UIManager>.Instance.OpenPopup<PreLevelPopupController>().Init(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId, GetLevelId(puzzle));
		} else if(secondTry) {
			if(SingletonGameObject<UIManager>.Instance.PopupCount == 0) {
				SingletonGameObject<UIManager>.Instance.OpenPopup<EndOfContentPopupController>();
            }
		} else {
			// There are more puzzles in this Location that we don't know about.
			SingletonGameObject<PlayerPersistenceManager>.Instance.UpdateAllPuzzleData(() => {
                CheckStatus();

				DisplayPrelevelPopup(true);
            });
		}
        Events.Instance.RemoveListener<PopupEvent>(CheckToShowPopups);
    }

    private IEnumerator PauseBeforePopup()
    {
        yield return new WaitForSeconds(PAUSE_TIME_BEFORE_PRELVL_POPUP);

		DisplayPrelevelPopup();
    }

	/// <summary>
	/// Destroys every child of the background parent, then instantiates the ToC or the default
	/// background prefab from Resources under it and binds its parallax to the reference transform.
	/// </summary>
	private void CreateLocationBackground()
	{
		bool isToC = SingletonGameObject<GameManager>.Instance.TempleOfChampionsDataManager.IsRunning() && SingletonGameObject<GameManager>.Instance.PuzzleProgressManager.HasCompletedAllPuzzles;
		if(isToC) {
			foreach(Transform t in _bgParentTransform)
				Destroy(t.gameObject);

			var go = Instantiate(Resources.Load("locbg_toc") as GameObject, _bgParentTransform);
			var parallax = go.GetComponent<LayerParallax>();
			parallax.Init(_bgParallaxReferenceTransform);
		}
		else {
			foreach(Transform t in _bgParentTransform)
				Destroy(t.gameObject);

			var go = Instantiate(Resources.Load("locbg_default") as GameObject, _bgParentTransform);
			var parallax = go.GetComponent<LayerParallax>();
			parallax.Init(_bgParallaxReferenceTransform);
		}
	}

	public void OnOpenStore() {
		SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("menu");
	}

	public void OnShowSettings()
	{		
		SingletonGameObject<UIManager>.Instance.OpenPopup<SettingsPopupController>().Init();
	}


	/// <summary>
	/// While obscured, both play buttons are hidden; when uncovered, only the button matching
	/// _lastRefreshToC comes back.
	/// </summary>
	private void HandlePlayButtonObscuration(MapHudPlayButtonObscured msg)
	{
		if (_playButton == null) {
			return;
		}

		if (msg.Obscured)
		{
			_playButton.gameObject.SetActive (false);
			_playButtonToC.gameObject.SetActive (false);
		}
		else
		{
			_playButton.gameObject.SetActive (!_lastRefreshToC);
			_playButtonToC.gameObject.SetActive (_lastRefreshToC);
		}
	}

	private void HandlePanelChangedEvent(MapHudPanelChangedEvent e)
	{
		// When the panel index becomes 1, a pending delayed pre-level popup is stopped and its
		// handle cleared.
		if(e.PanelIndex == 1 && _pauseBeforePrelvlPopup != null)
		{
			StopCoroutine(_pauseBeforePrelvlPopup);
			_pauseBeforePrelvlPopup = null;
		}
	}

	/// <summary>
	/// Removes each listener added in Start; the coroutines stop when the component is destroyed.
	/// </summary>
	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<MapHudPlayButtonObscured>(HandlePlayButtonObscuration);
		Events.Instance.RemoveListener<AndroidBackButtonEvent>(HandleBackButton);
		Events.Instance.RemoveListener<PopupEvent>(CheckToShowPopups);
		Events.Instance.RemoveListener<PuzzleProgressDataUpdatedEvent>(CheckStatus);
		Events.Instance.RemoveListener<MapHudPanelChangedEvent>(HandlePanelChangedEvent);
		base.OnDestroy();
	}

	void HandleBackButton (AndroidBackButtonEvent ev)
	{
		// Only handle back button if it's already not handled elsewhere.
		if (SingletonGameObject<UIManager>.Instance.PopupCount != 0 ||
			SingletonGameObject<UIManager>.Instance.BlockingInput ||
			(SingletonGameObject<SocialPanelController>.Exists && SingletonGameObject<SocialPanelController>.Instance.IsOpen())) {

			return;
		}

		// Otherwise, it should quit the application.
		SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>().Init(LocalizationManager.GetString("Quit_Confirmation"),(Action)(() => {
			Application.Quit();
		}));
	}
}
