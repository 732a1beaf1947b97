/*
 * Drives a star-chest button that opens the next star bundle once the player has enough stars.
 * StartChestRefresh checks connectivity. When online, it fetches the claimed one-time bundles,
 * counts those whose id contains the star chest prefix, and derives the next bundle id and its
 * star cost. RefreshUi then shows one of four states: progress, open, no more chests or no
 * internet. A click sends the bundle transaction only when the cost has been set to zero, and a
 * successful transaction raises StarChestOpenedEvent, which starts another refresh here.
 */
using EvtaTix.Constants;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public class StarChestButton : InteractableUIElement
	{
		[SerializeField]
		private Text _starsText;
		[SerializeField]
		private Image _progressBar;
		[SerializeField]
		private Text _openText;
		[SerializeField]
		private GameObject _progressObjects;
		[SerializeField]
		private Text _noMoreChestsText;

		[SerializeField]
		private GameObject _noInternetText;

		[SerializeField] private GameObject _chestRewardPrefab;

		private List<int> _claimedBundles;
		/// <summary>
		/// Encodes the button state: a positive value is the next bundle's star cost while it is
		/// not yet affordable, zero means the chest can be opened, and -1 means there are no
		/// further chests.
		/// </summary>
		private float _starsRequired;
		private float _starsEarned;
		private string _nextBundle;
		private bool _online;

		public void Start()
		{
			StartChestRefresh();

			Events.Instance.AddListener<StarChestOpenedEvent>(HandleStarChestOpened);
			Events.Instance.AddListener<PlayerLevelScoreReportedEvent>(HandleLevelCompleted);
			Init();
		}

		public override void OnDestroy()
		{
			Events.Instance.RemoveListener<StarChestOpenedEvent>(HandleStarChestOpened);
			Events.Instance.RemoveListener<PlayerLevelScoreReportedEvent>(HandleLevelCompleted);

			base.OnDestroy();
		}

		public void OnClickStarChestButton()
		{
			AudioManager.Instance.PlaySound(AudioIdentifier.TAP_BUTTON, 0, false, false, 0, 0, 0, 0, 0);

			// Only the openable state gets past this check. Before any refresh the value is also
			// 0, but _nextBundle is still null, so the next check stops the click.
			if (_starsRequired != 0)
			{
				return;
			}

			if (!string.IsNullOrEmpty(_nextBundle))
			{
				PlayerTransactionManager.Instance.SendInGameBundleTransaction(_nextBundle, true, 0, false, (TransactionResult bundleResult) =>
				{
					if (!bundleResult.Successful)
					{
						DebugLog.LogError($"Failed to apply star chest reward {bundleResult.Data}");
						Events.Instance.Raise<TransactionErrorEvent>(new TransactionErrorEvent("StarChest"));
						return;
					}

					// On success the inventory is refreshed and StarChestOpenedEvent is raised;
					// this button's handler for it starts a new refresh before the reward panel is
					// built for the claimed bundle.
					RequestManager.UpdateInventory(null);
					Events.Instance.Raise<StarChestOpenedEvent>(new StarChestOpenedEvent());

					Dictionary<string, int> rewardMap = GameStoreUtils.GetRewardMapForBundleId(_nextBundle);
					GameObject rewardPanelObject = Instantiate(_chestRewardPrefab);
					var chestRewardPanel = rewardPanelObject.GetComponent<ChestRewardComponent>();
					chestRewardPanel.Init(_nextBundle, rewardMap);
				});
			}
		}

		private void HandleStarChestOpened(StarChestOpenedEvent msg)
		{
			StartChestRefresh();	
		}

		private void HandleLevelCompleted(PlayerLevelScoreReportedEvent msg)
		{
			StartChestRefresh();
		}

		public void StartChestRefresh()
		{
			// Cleared first; only the reachable callback sets it again.
			_online = false;
			GameDataTransactionManager.Instance.AssertInternetReachability(
				()=> 
			{
				_online = true;
				RefreshAvailableChests();
				},
				() =>
				{
					_online = false;
					UIManager.Instance.OpenPopup<OfflineNoticePopupController>().Init();
					RefreshUi();
				});
		}

		public void RefreshAvailableChests()
		{
			PlayerTransactionManager.Instance.FetchRewardedOneTimeBundles((TransactionResult result) =>
			{
				if (!result.Successful)
				{
					DebugLog.LogError($"Failed to fetch rewarded one time bundles{result.Data}");
					_progressObjects.SetActive(false);
					_noMoreChestsText.gameObject.SetActive(false);
					_openText.gameObject.SetActive(true);
					_openText.text = LocalizationManager.GetString("Error");
					Events.Instance.Raise(new TransactionErrorEvent("Fetching rewarded one time bundles"));
					return;
				}

				// The template tells Json.NET to parse the data as an array of objects with a
				// string bundleId field.
				var anonTypeDefinition = new[] { new { bundleId = string.Empty } };
				var deserialized = JsonConvert.DeserializeAnonymousType(result.Data, anonTypeDefinition);

				_claimedBundles = new List<int>();

				foreach (var bundle in deserialized)
				{
					// Ids without the prefix are skipped. For matching ids the prefix length is
					// cut from the start and int.Parse reads the rest, which throws if that
					// remainder is not numeric.
					if (!bundle.bundleId.Contains(Constants.StarChestStartString))
					{
						continue;
					}
					string idString = bundle.bundleId.Remove(0, Constants.StarChestStartString.Length);
					int id = int.Parse(idString);
					_claimedBundles.Add(id);
				}

				FindNextStarBundle();
				RefreshUi();
			});
		}

		private void FindNextStarBundle()
		{
			int claimedCount = _claimedBundles.Count;
			// Only the number of claimed chests matters, not which ids they are: with three
			// claimed, the next bundle is the prefix followed by 4.
			int nextId = claimedCount + 1;
			_nextBundle = Constants.StarChestStartString + nextId.ToString();

			if(GameStoreData.Instance.AllBundleIds.Contains(_nextBundle))
			{
				BundleInfo nextBundleInfo = GameStoreData.Instance.GetBundleInfo(_nextBundle);

				_noMoreChestsText.gameObject.SetActive(false);

				_starsRequired = nextBundleInfo.CostMap[Constants.StarItemID];
				_starsEarned = GameStoreData.Instance.GetItemBalance(Constants.StarItemID);
				// When the balance covers the cost, the cost is zeroed to mark the chest openable.
				// For example, 12 stars against a cost of 10 gives 0, while 7 against 10 keeps 10
				// and the bar shows 7/10 at 0.7 fill.
				if (_starsEarned >= _starsRequired)
				{
					_starsRequired = 0;
				}
			}
			else
			{
				_nextBundle = string.Empty;
				// -1 marks the end of the series, and RefreshUi shows the no-more-chests text for
				// it.
				_starsRequired = -1;
			}
		}

		private void RefreshUi()
		{
			// Offline hides every other state and returns before the cost-based branches.
			if (_online)
			{
				_noInternetText.SetActive(false);
			}
			else
			{
				_progressObjects.SetActive(false);
				_openText.gameObject.SetActive(false);
				_noMoreChestsText.gameObject.SetActive(false);
				_noInternetText.SetActive(true);
				return;
			}

			if(_starsRequired > 0)
			{
				_openText.gameObject.SetActive(false);
				_noMoreChestsText.gameObject.SetActive(false);
				_progressObjects.SetActive(true);
				_starsText.text = _starsEarned + "/" + _starsRequired;
				_progressBar.fillAmount = _starsEarned / _starsRequired;
			}
			else if (_starsRequired == 0)
			{
				_progressObjects.SetActive(false);
				_noMoreChestsText.gameObject.SetActive(false);
				_openText.gameObject.SetActive(true);
				_openText.text = LocalizationManager.GetString("Open");
			}
			else if (_starsRequired == -1)
			{
				_progressObjects.SetActive(false);
				_openText.gameObject.SetActive(false);
				_noMoreChestsText.gameObject.SetActive(true);
			}
		}
	}
}
