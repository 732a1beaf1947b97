/*
 * Renders one guild quest reward row and lets the player claim it. SetData stores the description,
 * fills the icon, the text and a "progress/total" label, then shows one of three things: a claim
 * button, a checkmark or a progress bar. Clicking claim checks that a guild event is still
 * running, disables the button, reports the claim for that event and quest, and raises a HUD
 * event. QuestID reads the stored description, so it needs an earlier SetData with a non-null
 * item.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.Analytics;
using EvtaTix.TransactionServer;
using EvtaTix.TransactionServer.Models;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class GuildRewardItemComponent : ListViewItem, IResizableItem
{
	[SerializeField]
	Image _icon;
	
	[SerializeField]
	Image _checkmarkIcon;

	[SerializeField]
	Text _description;
	
	[SerializeField]
	Text _progress;

	[SerializeField]
	Button _claimButton;

	[SerializeField]
	Progressbar _rewardProgressBar;

	private GuildRewardItemDescription _data;

	public bool SetNativeSize = true;

	public GameObject[] ObjectsToResize 
	{
		get { return new GameObject[] { Icon.transform.parent.gameObject, Description.gameObject, Progress.gameObject }; }
	}

	public Image Icon { get { return _icon; } }

	public Text Description { get { return _description; } }
	
	public Text Progress { get { return _progress; } }

	public void SetData( GuildRewardItemDescription item )
	{
		_data = item;

		if( item == null )
		{
			Icon.sprite = null;
			Description.text = string.Empty;
			Progress.text = string.Empty;
		}
		else
		{
			Icon.sprite = item.Icon;
			Description.text = item.Description;
			Progress.text = item.Progress + "/" + item.Total;
		}

		if( SetNativeSize == true )
		{
			Icon.SetNativeSize();
		}

		Icon.color = ( Icon.sprite == null ) ? Color.clear : Color.white;

		// The button is enabled again on every bind because a reused row may still be disabled
		// from an earlier claim.
		_claimButton.interactable = true;

		if( item == null )
		{
			return;
		}

		if( item.State == GuildRewardItemDescription.RewardState.Claimable )
		{
			_claimButton.gameObject.SetActive(true);

			// Clearing the listeners first keeps a reused row from registering the claim handler
			// more than once.
			_claimButton.onClick.RemoveAllListeners();
			_claimButton.onClick.AddListener(OnClaimButtonClicked);

			_checkmarkIcon.gameObject.SetActive(false);
			_rewardProgressBar.gameObject.SetActive(false);
		}
		else if( item.State == GuildRewardItemDescription.RewardState.Checkmark )
		{
			_claimButton.gameObject.SetActive(false);
			_checkmarkIcon.gameObject.SetActive(true);
			_rewardProgressBar.gameObject.SetActive(false);
		}
		else
		{
			_checkmarkIcon.gameObject.SetActive(false);
			_claimButton.gameObject.SetActive(false);
			_rewardProgressBar.gameObject.SetActive(true);
			// The share is truncated to an int; for example, Progress 3 of Total 4 gives 75.
			_rewardProgressBar.Value = (int) ( ( (float) item.Progress / (float) item.Total ) * 100f);
		}
	}

	public string QuestID
	{
		get
		{
			return _data.QuestID;
		}
	}

	void OnClaimButtonClicked()
	{
		GuildEvent currentEvent = SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent();
		// With no current event, or an expired one, the button stays enabled and nothing is
		// reported.
		if( currentEvent == null || currentEvent.HasExpired )
		{
			return;
		}

		// The button is disabled before reporting so further taps send nothing; it becomes enabled
		// again on the next SetData.
		_claimButton.interactable = false;
	
		SingletonGameObject<PlayerPersistenceManager>.Instance.ReportClaimEventQuest(SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().ID, _data.QuestID);

		Events.Instance.Raise(new MapHUDEvent { EventType = MapHUDEvent.Type.SOCIAL_PANEL_QUEST_ITEM_CLAIMED } );
	}

	public Transform GetClaimButtonTransform()
	{
		return _claimButton.gameObject.transform;
	}
}
