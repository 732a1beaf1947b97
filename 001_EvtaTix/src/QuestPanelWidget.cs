/*
 * Lists the player's current quests and acts on the one tapped. BuildQuestList clears the list
 * view, sorts the quest manager's list with the given comparison, and fills the view, or shows a
 * message that depends on whether the player has completed the level needed for quests. Tapping a
 * claimable quest reports the claim and disables interaction until the claim animation's callback
 * rebuilds the list. Tapping any other quest either loads the target region's map or moves the map
 * camera to its marker and closes the social panel. _forcedTopQuest, set by SortQuestToTop, stays
 * in effect for every later region sort.
 */
using I2.Loc;
using EvtaTix.Match.Core;
using EvtaTix.Match.Levels;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using EvtaTix.Utilities.AssetPool;

public class QuestPanelWidget : WidgetController 
{
	#region Serialized Fields
	[SerializeField]
	private QuestItemListView _listView;

	[SerializeField]
	private GameObject _noQuestsMessage;

	[SerializeField]
	private Text _noQuestsText;

	[SerializeField]
	private string _noQuestsMessageTextID;

	[SerializeField]
	private string _questsLockedMessageTextID;

	private string _forcedTopQuest = string.Empty;
	#endregion

	/// <summary>
	/// Each step compares rhv to lhv, giving descending order: claimable quests first, then higher
	/// region ids, then higher quest types. Example: A claimable and B not gives
	/// B.CanBeClaimed.CompareTo(true) = -1, so A comes first.
	/// </summary>
	private int DefaultSortCurrentQuestListItems(CurrentQuest lhv, CurrentQuest rhv)
	{
		int reverseOrder = rhv.CanBeClaimed.CompareTo(lhv.CanBeClaimed);
		if (reverseOrder != 0)
			return reverseOrder;

		reverseOrder = rhv.TargetRegionId.CompareTo(lhv.TargetRegionId);
		if (reverseOrder != 0)
			return reverseOrder;

		return rhv.QuestType.CompareTo(lhv.QuestType);
	}

	/// <summary>
	/// Region order is decided first, so the forced quest only moves ahead of quests in its own
	/// region.
	/// </summary>
	private int SortCurrentQuestListItemsByRegionId(CurrentQuest lhv, CurrentQuest rhv)
	{
		int reverseOrder = rhv.TargetRegionId.CompareTo(lhv.TargetRegionId);
		if (reverseOrder != 0)
			return reverseOrder;
		if (!string.IsNullOrEmpty(_forcedTopQuest))
		{
			bool lhvForced = lhv.QuestId.Equals(_forcedTopQuest);
			bool rhvForced = rhv.QuestId.Equals(_forcedTopQuest);
			// -1 places lhv first when lhv is the forced quest, 1 places rhv first.
			if (lhvForced != rhvForced)
				return rhvForced ? 1 : -1;
		}
		return rhv.QuestType.CompareTo(lhv.QuestType);
	}

	private void BuildQuestList (System.Comparison<CurrentQuest> comparison)
	{
		if (_listView == null)
		{
			DebugLog.LogError("Quest panel does not reference quest list view");
			return;
		}

		_listView.Clear();

		List<CurrentQuest> currentQuests = GameManager.Instance.QuestManager.GetCurrentQuests();
		// Sorts the list returned by the quest manager in place.
		currentQuests.Sort(comparison);

		if (currentQuests.Count > 0)
		{
			_listView.gameObject.SetActive(true);
			_noQuestsMessage.SetActive(false);
			foreach (CurrentQuest quest in currentQuests)
			{
				QuestItemDescription questItemDesc = new QuestItemDescription(quest);
				// The title is only replaced when a key is present; the description is always
				// localized.
				if (quest.LocalizedTitleKey != null)
				{
					questItemDesc.Title = ScriptLocalization.Get(quest.LocalizedTitleKey);
				}
				questItemDesc.Description = ScriptLocalization.Get(quest.LocalizedDescriptionKey);
				_listView.Add(questItemDesc);
			}
			_listView.Resize();
		}
		else
		{
			// When the matching text id is empty, _noQuestsText keeps whatever text it already
			// had.
			if (PlayerPersistenceManager.Instance.HasPlayerCompletedLevel(Constants.MinLevelIdCompletedForQuestList))
			{
				if (!string.IsNullOrEmpty(_noQuestsMessageTextID))
				{
					_noQuestsText.text = ScriptLocalization.Get(_noQuestsMessageTextID);
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(_questsLockedMessageTextID))
				{
					_noQuestsText.text = ScriptLocalization.Get(_questsLockedMessageTextID);
				}
			}

			_listView.gameObject.SetActive(false);
			_noQuestsMessage.SetActive(true);
		}
	}

	public void AddInteractableElement(params Selectable[] elements)
	{
		RegisterInteractableElements(elements);
	}

	public override InteractableUIElement Init()
	{
		BuildQuestList(DefaultSortCurrentQuestListItems);

		return base.Init();
	}

	private void RefreshQuestList(System.Comparison<CurrentQuest> comparison)
	{
		BuildQuestList(comparison);
		
		// Refresh runs after the rebuild so it sees the new items.
		Refresh();
	}

	public void OnQuestListItemClicked(QuestItemComponent questItem)
	{
		CurrentQuest questData = questItem.QuestData;

		// If the quest can be claimed, do so now
		if (questData.CanBeClaimed)
		{
			// The claim is reported before the animation starts; interaction stays off until
			// QuestClaimAnimationCompleteCallback.
			PlayerPersistenceManager.Instance.ReportClaimQuest(questItem.QuestData.QuestId);

			SetInteractablesEnabled(false);
			questItem.PlayClaimAnimation(QuestClaimAnimationCompleteCallback);

			Events.Instance.Raise(new MapHUDEvent() {EventType = MapHUDEvent.Type.SOCIAL_PANEL_QUEST_ITEM_SELECTED});
			return;
		}

		// Otherwise show the quest location and close the panel
		if (PlayerPersistenceManager.Instance.CurrentRegion.DataId != questData.TargetRegionId)
		{
			// The marker id is stored before loading the other region's map; the panel is not
			// closed on this path.
			PlayerPersistenceManager.Instance.MarkerId = questData.TargetMarkerId;
			GameSceneManager.Instance.LoadMapSceneIfAvailable(questData.TargetRegionId);
			return;
		}

		bool moveSuccess = SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(questData.TargetMarkerId, 2.0f);
		// If the camera cannot move to the marker, the panel stays open and no event is raised.
		if (!moveSuccess)
		{
			return;
		}

		Events.Instance.Raise(new MapHUDEvent() {EventType = MapHUDEvent.Type.SOCIAL_PANEL_QUEST_ITEM_SELECTED});
		SingletonGameObject<SocialPanelController>.Instance.ClosePanel();
	}

	private void QuestClaimAnimationCompleteCallback(string questId)
	{
		SetInteractablesEnabled(true);
		RefreshQuestList(DefaultSortCurrentQuestListItems);
	}

	public void SortListByRegionId()
	{
		// Vertical scrolling is switched off before re-sorting.
		_listView.ScrollRect.vertical = false;
		RefreshQuestList(SortCurrentQuestListItemsByRegionId);
	}

	public void SortQuestToTop(string questID)
	{
		_listView.ScrollRect.vertical = false;
		// The id stays stored, so later region sorts keep this quest first within its region; the
		// default sort ignores it.
		_forcedTopQuest = questID;
		RefreshQuestList(SortCurrentQuestListItemsByRegionId);
	}

	public Transform GetLastItemTransformInListView()
	{
		return _listView.GetLastItemTransform();
	}

	public Transform GetFirstItemTransformInListView()
	{
		return _listView.GetFirstItemTransform();
	}
}
