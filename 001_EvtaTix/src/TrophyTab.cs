/*
 * Journal tab that pages through the enabled travelable regions, showing each region's map art,
 * its buildables, four progress bars with toggles and a page number. Start caches the region list,
 * creates six reusable buildable entries, picks the starting region and calls InitTrophyTab.
 * InitTrophyTab loads that region's data and then clears the entries, sets the art, fills the
 * buildables, computes progress and sets the page, in that order. The next and previous buttons
 * wrap around the cached list. Clicking a polaroid opens its popup only for a buildable the player
 * owns.
 */
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Match.Levels;
using I2.Loc;
using EvtaTix.Store;

public class TrophyTab : InteractableUIElement
{
	#region Serialized Fields

	[SerializeField]
	private Image _location;

	[SerializeField]
	private Image _bookmark;

	[SerializeField]
	private Image[] _progressbars;

	[SerializeField]
	private Text _regionTitleText;

	[SerializeField]
	private Image[] _trophyPartImages;

	[SerializeField]
	private Toggle[] _toggles;

	[SerializeField]
	private Text _pageIndicator;

	[SerializeField]
	private Text _buildableCounterText;

	[SerializeField]
	private RectTransform _buildableTabParent;

	#endregion

	#region Fields
	
	private JournalBuildableComponent[] _journalBuildables;

	int _regionId;
	int _regionIndex;
	List<int> _enabledRegions;
	RegionData _regionData;

	[SerializeField]
	private GameObject[] _trophyPrefabs;

	#endregion

#region Unity events

	/// <summary>
	/// Initializes this instance.
	/// </summary>
	void Start()
	{
		Init();

		// Cache enabled regions
		RegionDataManager regionMgr = GameManager.Instance.RegionDataManager;
		_enabledRegions = regionMgr.GetEnabledTravelableDataIds();
		// Walks backwards so RemoveAt does not shift entries still to be checked; it stops before
		// index 0, so the first id is never removed here.
		for (int idx = _enabledRegions.Count - 1; idx > 0; --idx)
		{
			RegionData rt = regionMgr.GetDataById(_enabledRegions[idx]);
			if (!rt.Enabled) _enabledRegions.RemoveAt(idx);
		}

		// initialize pool of journal builables
		_journalBuildables = new JournalBuildableComponent[6];
		for (int idx = 0; idx < _journalBuildables.Length; ++idx)
		{
			_journalBuildables[idx] = UIManager.Instance.AddComponent<JournalBuildableComponent>(_buildableTabParent.gameObject);
		}

		// Find region we're currently at and make that the active one
		int currentRegionId;
		// During ladder or guild events the highest unlocked region is shown instead of the
		// current one.
		if (!PlayerPersistenceManager.Instance.CurrentRegion.IsLadderEvent && !PlayerPersistenceManager.Instance.CurrentRegion.IsGuildEvent)
			currentRegionId = PlayerPersistenceManager.Instance.CurrentRegion.DataId;
		else
			currentRegionId = GameManager.Instance.RegionDataManager.GetHighestUnlockedRegionId();

		_regionIndex = _enabledRegions.IndexOf(currentRegionId);
		// A region missing from the list pages from index 0.
		if (_regionIndex == -1)
		{
			_regionIndex = 0;
		}

		InitTrophyTab(currentRegionId);

		// select the journal sequence
		Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SELECT_SEQUENCE, SequenceIdentifier = "SEQUENCE_JOURNAL" });
	}

#endregion

#region Log Initialization Functions	

	public void InitTrophyTab(int regionId)
	{
		_regionId = regionId;
		_regionData = GameManager.Instance.RegionDataManager.GetDataById(_regionId);

		// Update the header
		gameObject.GetComponentInParent<JournalPanelWidget>().SetHeader(ScriptLocalization.Get("Journal"));

		// Init region title
		_regionTitleText.text = _regionData.Name.ToUpper();

		// Clearing first hides entries left from a region with more buildables than this one.
		ClearTrophy();

		// Set up map and trophy bg
		SetLocation();
		// Set up buildable list
		UpdateBuildableList();

		// Set up progress bars
		SetProgress();

		// Init page indicator
		SetPage();
	}

	private void SetProgress()
	{
		// Also writes the owned/total counter text; example: three of four owned gives 0.75 and
		// "(3/4)".
		float buildableCompletion = RefreshBuildableProgress();
		float normalProgress = GetLevelProgress(1);
		float hardProgress = GetLevelProgress(2);
		float extremeProgress = GetLevelProgress(3);

		_progressbars[0].fillAmount = buildableCompletion;
		_progressbars[1].fillAmount = hardProgress;
		_progressbars[2].fillAmount = extremeProgress;
		float totalProgress = buildableCompletion + normalProgress + hardProgress + extremeProgress;
		// Average of the four fractions; example: 0.75, 1, 0.5 and 0 give 2.25 / 4 = 0.5625.
		_progressbars[3].fillAmount = totalProgress / 4.0f;

		for (int i = 0; i < _progressbars.Length; i++)
		{
			// A toggle is on only when its bar is exactly full; one toggle is read per progress
			// bar.
			_toggles[i].isOn = (_progressbars[i].fillAmount == 1.0f) ? true : false;
		}
	}

	private float RefreshBuildableProgress()
	{
		//indicator for progress bar is total acquired / total # of buildables in region

		int unlockedBuildableCnt = 0;
		int totalBuildableInRegionCnt = 0;

		foreach (var markerData in _regionData.MarkerDataById)
		{
			//skip non buildable items
			if (markerData.Value is BuildableMarkerData == false)
				continue;

			//increment total count for region
			totalBuildableInRegionCnt += 1;
			
			// A buildable counts as unlocked when its store balance is above zero.
			if (GameStoreData.Instance.GetItemBalance(((BuildableMarkerData)markerData.Value).BuildableItemName) > 0)
				unlockedBuildableCnt += 1;
		}
		
		_buildableCounterText.text = string.Format("({0}/{1})", unlockedBuildableCnt, totalBuildableInRegionCnt);

		//return value for progress bar, (current buildables / total buildable count)
		return (float)unlockedBuildableCnt / (float)totalBuildableInRegionCnt;
	}

	private float GetLevelProgress(int difficulty)
	{
		int completedCnt = 0;
		int levelCount = 0;

		foreach(var markerData in _regionData.MarkerDataById )
		{
			if( markerData.Value is LevelMarkerData == false)
				continue;
			++levelCount;
            
			// The marker key is passed as the marker id, with difficulty 1, 2 or 3 as given by
			// SetProgress.
			if(_regionData.IsLevelAtMarkerCompletedAtDifficulty(markerData.Key, difficulty))
				++completedCnt;
			
		}
		
		return (float)completedCnt / (float)levelCount;
	}

	private void SetLocation()
	{
		int highestUnlockedRegion = GameManager.Instance.RegionDataManager.GetHighestUnlockedRegionId();
		
		// Example: region id 4 uses "MAP_R4", or "MAP_R4_LOCKED" when the highest unlocked region
		// id is below 4.
		string locationSpriteName = "MAP_R" + _regionData.DataId;
		string backgroundSpriteName = locationSpriteName;
		
		// Borrowing the location artwork to display if the region is not unlocked
		if (highestUnlockedRegion < _regionData.DataId )
		{
			backgroundSpriteName = locationSpriteName + "_LOCKED";
		}
		
		Sprite locationSprite = ContentManager.Instance.GetSprite(backgroundSpriteName);
		if( locationSprite == null)
		{
			// Missing art falls back to a placeholder sprite.
			locationSprite = ContentManager.Instance.GetSprite("FAILED_DOWNLOAD_PLACEHOLDER_LOCALE");
		}
		_location.sprite = locationSprite;
	}

	private void UpdateBuildableList()
	{
		int buildableIdx = 0;
		foreach( var kvp_markerData in _regionData.MarkerDataById )
		{
			// skip non buildables
			BuildableMarkerData buildableMarkerData = kvp_markerData.Value as BuildableMarkerData;
			if (buildableMarkerData == null) continue;

			_journalBuildables[buildableIdx].gameObject.SetActive(true);
			_journalBuildables[buildableIdx].Init(buildableMarkerData, _regionId);

			++buildableIdx;
		}
	}
#endregion

#region Log Update Functions	

	private void SetPage()
	{
		// One-based page, e.g. the second of five regions shows "2/5".
		_pageIndicator.text = (_enabledRegions.IndexOf(_regionId) + 1) + "/" + _enabledRegions.Count;
	}

	// Clear up the journal buildable entries
	private void ClearTrophy()
	{
		// The pool is null until Start creates it.
		if(_journalBuildables != null)
		foreach (JournalBuildableComponent item in _journalBuildables)
		{
			item.Reset();
			item.gameObject.SetActive(false);
		}
	}
	#endregion

#region UI Button Functions
	
	public void PressedNextRegion()
	{	
		// Example with five regions: next from index 4 wraps to 0, and previous from 0 wraps to 4.
		_regionIndex++;
		// If we wrapped around, begin at first region
		if (_regionIndex >= _enabledRegions.Count)
		{
			_regionIndex = 0;
		}
		InitTrophyTab(_enabledRegions[_regionIndex]);
	}

	public void PressedPrevRegion()
	{
		_regionIndex--;
		if (_regionIndex < 0)
		{
			_regionIndex = ( _enabledRegions.Count - 1 );
		}
		InitTrophyTab(_enabledRegions[_regionIndex]);
	}

	/// <summary>
	/// Called when the user clicks on a trophy tab item; opens its popup if the buildable is owned
	/// </summary>
	/// <param name="component">Component.</param>
	public void OnClick(SmallPolaroid component)
	{
		// Polaroids with no buildable name, or a buildable the player does not own, do nothing.
		if (component.BuildableItemName == string.Empty)
			return;

        if (!PlayerPersistenceManager.Instance.DoesPlayerOwnBuildable(component.BuildableItemName))
			return;
		
		UIManager.Instance.OpenPopup<PolaroidPopupController>().Init(component.MarkerId, _regionId, component.BuildableDisplayName, component.BuildableItemName);
	}

#endregion

	public override void OnDestroy()
	{
		ClearTrophy();
		// Clears the cached region list before the base class tears down.
		_enabledRegions = null;
		base.OnDestroy();
	}
}
