/*
 * Shows a guild event's region name, description, details, image and a live countdown to its
 * expiration. Init(GuildEvent) stores the event and then runs the base-overriding Init, which
 * looks up the region data; if either is missing it logs an error and leaves the texts unset.
 * Update refreshes the timer every frame once region data is found. The play action closes the
 * popup when the event's region is already the current one, and otherwise loads that region's map.
 */
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GuildEventPopupController : PopupController
{
	[SerializeField]
	private Image _eventImage = null;

	[SerializeField]
	private Text _eventTitleText = null;

	[SerializeField]
	private Text _eventDescription = null;

	[SerializeField]
	private Text _eventDetails = null;

	[SerializeField]
	private Text _timerText = null;

	[SerializeField]
	private Image _rewardImage = null;

	private RegionData _eventRegionData;
	private GuildEvent _guildEvent;

	public override InteractableUIElement Init()
	{
		base.Init();

		// The parameterless Init works only after _guildEvent has been set by Init(GuildEvent).
		if (_guildEvent == null)
		{
			EvtaTix.Utilities.DebugLog.LogError("No guild event data for popup");
			return this;
		}

		_eventRegionData = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById(_guildEvent.RegionID);

		if (_eventRegionData == null)
		{
			EvtaTix.Utilities.DebugLog.LogError("Initializing guild event popup without event region data");
			return this;
		}

		_eventDescription.text = _eventRegionData.Description;
		_eventTitleText.text = _eventRegionData.Name;
		_eventDetails.text = _eventRegionData.Details;

		// The sprite key is built from the region id; for example, RegionID 7 gives
		// "GUILD_EVENT_IMAGE_7".
		_eventImage.sprite = ContentManager.Instance.GetSprite("GUILD_EVENT_IMAGE_" + _guildEvent.RegionID);

		return this;
	}

	public void Init(GuildEvent eventData)
	{
		_guildEvent = eventData;
		Init();
	}

	public void OnPlayEvent()
	{
		// Compares the current region with the event's region data by equality. A match only
		// closes the popup, because the player is already in that region.
		if(SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion == _eventRegionData)
		{
			base.OnCancel();
		}
		else
		{
			SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(_eventRegionData.DataId);
		}
	}

	public override void Update()
	{
		base.Update();

		// Region data is null until Init succeeds, so the timer stays untouched until then.
		if (_eventRegionData == null)
			return;

		DateTime expiration = _guildEvent.ExpirationTime;
		// The countdown is measured against UTC now and recomputed on every frame.
		TimeSpan timer = expiration - DateTime.UtcNow;

		_timerText.text = PlayerClockManager.FormatTimeRemaining(timer);
	}
}
