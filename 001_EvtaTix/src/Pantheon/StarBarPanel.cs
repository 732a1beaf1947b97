/*
 * Shows the player's star meter: a slider and a "current/required" text for progress toward the
 * next level, a next-chest level label, a tooltip, and either level-up text or a Temple of
 * Champions countdown. Start draws it from the pre-reward level data. After that,
 * PlayerLevelDataChangedEvent updates the level and, when the XP award flow raised it, tweens the
 * XP value. XpAwardSequenceEvent.Finished advances the chest level. Every XP change passes through
 * SetXpValue, which also refreshes the tooltip.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public class StarBarPanel : MonoBehaviour
	{
		[SerializeField]
		private Slider _progressBar;

		[SerializeField] private Text _starsText;
		[SerializeField] private Text _levelUpText;
		[SerializeField] private Animator _starPulseController;
		[SerializeField] private GameObject _tocHolder;
		[SerializeField] private Text _tocTimeLeftText;
		[SerializeField] private Text _nextLevelText;

		[SerializeField] private float _barFillSpeed = .1f;
		[SerializeField] private string _maxText = "MAX";

		[Header("Tool Tip Properties")]
		public GameObject ToolTipObject;
		public Text ToolTipText;
		bool _showToolTip = true;

		private long _currentXp;
		private long _xpRequiredToReachNextLevel;
		private bool _atMax;
		private long _currentLevel;

		/// <summary>
		/// The hash is computed once, so SetTrigger skips a string lookup on each pulse.
		/// </summary>
		readonly int PULSE = Animator.StringToHash("Pulse");

		private void HandlePlayerLevelDataChangedEvent(PlayerLevelDataChangedEvent e)
		{
			_currentLevel = e.Level;
			_atMax = e.Level >= e.MaxLevel;

			// Only XP-award-flow events move the bar; other triggers update only the level, the
			// max state and the tooltip. Inside this branch the animate argument is always true.
			if (e.TriggeredBy == PlayerLevelDataChangedEvent.TriggerType.XpAwardFlow)
			{
				SetXp(e.Xp, e.TriggeredBy != PlayerLevelDataChangedEvent.TriggerType.MainMenu);
				SetXpRequiredToLevelUp(e.XpRequiredToReachNextLevel);
			}
			
			UpdateTooltip();

		}

		private void HandleTopBarPanelEvent(TopBarPanelEvent e)
		{
			if (e.Type == TopBarPanelEvent.EventType.Hide && ToolTipObject != null)
			{
				ToolTipObject.SetActive(false);
			}
		}

		private void HandleRewardSequenceEvent(XpAwardSequenceEvent e)
		{
			// update next star chest level after level reward is shown
			if (e.SequenceEvent == XpAwardSequenceEvent.EventType.Finished)
			{
				// Shows the level after the stored current one, in the same way Start shows the
				// pre-reward level plus one.
				ShowChestLevel(PlayerPersistenceManager.Instance.PlayerLevelData.Level + 1);
			}
		}

		private void Init(PlayerLevelData playerLevelData)
		{
			// The ToC poll runs only when its holder is assigned, since CheckToC writes to it.
			if (_tocHolder != null)
				StartCoroutine(CheckToC());

			XPDataManager xpDataManager = GameManager.Instance.XPDataManager;
			long xpTotal = playerLevelData.XP;
			if (playerLevelData.Level > 1)
			{
				xpTotal -= xpDataManager.GetTotalXPRequiredToReachLevel(playerLevelData.Level);
			}

			_currentLevel = playerLevelData.Level;
			// _atMax is set before SetXp so that the first draw already shows a full bar and the
			// max text.
			_atMax = _currentLevel >= xpDataManager.GetMaxLevel();

			SetXp(playerLevelData.XP, false);
			SetXpRequiredToLevelUp(playerLevelData.XPRequiredToReachNextLevel);
		}

		private IEnumerator CheckToC()
		{
			WaitForSeconds wfs = new WaitForSeconds(1f);

			// Polls once a second for as long as the coroutine lives; Unity stops it when this
			// object is disabled or destroyed.
			while (true)
			{
				// The countdown replaces the level-up text only while the event runs and all
				// puzzles are completed.
				if (GameManager.Instance.TempleOfChampionsDataManager.IsRunning() && GameManager.Instance.PuzzleProgressManager.HasCompletedAllPuzzles)
				{
					_levelUpText.gameObject.SetActive(false);
					_tocHolder.SetActive(true);	

					_tocTimeLeftText.text = PlayerClockManager.ShowDaysRemaining(GameManager.Instance.TempleOfChampionsDataManager.GetTimeLeft());
				}
				else
				{
					_levelUpText.gameObject.SetActive(true);
					_tocHolder.SetActive(false);
				}

				yield return wfs;
			}
		}

		public void ShowToCInfo()
		{
			if(GameManager.Instance.TempleOfChampionsDataManager.IsRunning() == false)
			{
				return;
			}
			UIManager.Instance.OpenPopup<TempleOfChampionsInfoPopupController>().Init();
		}

		private void SetXp(long xp, bool animate = true, Action onCompleted = null)
		{
			if (animate)
			{
				if (_starPulseController != null)
				{
					_starPulseController.SetTrigger(PULSE);
				}
				// Tweens from the last drawn XP to the new value over _barFillSpeed seconds. Each
				// step redraws through SetXpValue, which also updates _currentXp, so a later tween
				// starts from wherever this one stopped.
				LeanTween.value(_currentXp, xp, _barFillSpeed).setOnUpdate((v) =>
				{
					SetXpValue(v);
				}).setOnComplete(onCompleted);
			}
			else
			{
				SetXpValue(xp);
			}
		}

		private void SetXpRequiredToLevelUp(long xp)
		{
			_xpRequiredToReachNextLevel = xp;
			// Redraws with the stored XP, so a new requirement changes the fill and text at once.
			SetXpValue(_currentXp);
		}

		private void SetXpValue(float xp)
		{
			// _currentXp keeps the rounded value while the fill uses the unrounded float, so the
			// tween stays smooth.
			_currentXp = Mathf.RoundToInt(xp);

			// A zero requirement would divide by zero, so drawing is skipped and only a warning is
			// logged.
			if (_xpRequiredToReachNextLevel > 0)
			{
				if (_progressBar != null)
				{
					// Example: 30 of 120 XP gives a fill of 0.25, and 150 of 120 clamps to 1 with
					// the text showing 120/120; at max level the bar is always full.
					_progressBar.value = _atMax ? 1 : Mathf.Clamp(xp / _xpRequiredToReachNextLevel, 0, 1);
				}

				if (_starsText != null)
				{
					_starsText.text = _atMax
						? LocalizationManager.GetString(_maxText)
						: $"{Mathf.Clamp(_currentXp, 0, _xpRequiredToReachNextLevel)}/{_xpRequiredToReachNextLevel}";
				}
			}
			else
			{
				Debug.LogWarning("_xpRequiredToLevelUp is 0");
			}
			UpdateTooltip();
		}

		public void UpdateTooltip()
		{
			if (ToolTipText != null)
			{
				// Fills the localized template with the XP still needed and the next level, e.g.
				// 90 and 6 for 30 of 120 XP at level 5.
				ToolTipText.text = string.Format(LocalizationManager.GetString("StarChestToolTip"), _xpRequiredToReachNextLevel - _currentXp, _currentLevel + 1);
			}
		}

		public void ShowStarMeterTooltip()
		{
			// _showToolTip works as a latch: opening the tooltip clears it, and the next mouse
			// press in Update hides the tooltip and sets the latch again.
			if (ToolTipObject != null && _showToolTip)
			{
				ToolTipObject.SetActive(true);
				_showToolTip = false;
				UpdateTooltip();
			}
		}

		private void ShowChestLevel(int level)
		{
			if (_nextLevelText != null)
			{
				_nextLevelText.text = level.ToString();
			}
		}

		private void Awake()
		{
			Events.Instance.AddListener<PlayerLevelDataChangedEvent>(HandlePlayerLevelDataChangedEvent);

			Events.Instance.AddListener<TopBarPanelEvent>(HandleTopBarPanelEvent);

			Events.Instance.AddListener<XpAwardSequenceEvent>(HandleRewardSequenceEvent);
		}

		private void Start()
		{
			// Start draws from the pre-reward snapshot, and later award-flow events tween from
			// those values.
			PlayerLevelData playerLevelDataPreReward = PlayerPersistenceManager.Instance.PlayerLevelDataPreReward;

			Init(playerLevelDataPreReward);
			ShowChestLevel(playerLevelDataPreReward.Level + 1);
			if (ToolTipObject != null) { ToolTipObject.SetActive(false); }
		}

		private void Update()
		{
			if (Input.GetMouseButtonDown(0) && _showToolTip == false)
			{
				_showToolTip = true;
				ToolTipObject.SetActive(false);
			}
		}

		private void OnDestroy()
		{
			// Removes the three listeners added in Awake.
			Events.Instance.RemoveListener<PlayerLevelDataChangedEvent>(HandlePlayerLevelDataChangedEvent);

			Events.Instance.RemoveListener<TopBarPanelEvent>(HandleTopBarPanelEvent);

			Events.Instance.RemoveListener<XpAwardSequenceEvent>(HandleRewardSequenceEvent);
		}
	}
}
