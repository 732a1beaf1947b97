/*
 * Draws the vertical world map with one minimap per enabled region and places the player's balloon
 * and friends' progress markers beside it. Init computes a Y position for each level and an
 * ordered level list; SetPostion and AggregateSocialData both read these, so Init must run before
 * any marker is placed. Init then places the player, subscribes to SocialGraphUpdateEvent and
 * requests the social graph. The handler groups friends by their highest level, merges groups that
 * sit close together on the map, and spawns one friends marker per remaining group. The listener
 * is removed on destroy.
 */
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Match.Levels;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class MapPanelWidget : WidgetController 
{
	#region Serialized Fields

	[SerializeField]
	private GameObject _mapParentObj;

	[SerializeField]
	private RectTransform _socialPath;

	[SerializeField]
	private RectTransform _playerPath;

	[SerializeField]
	private RectTransform _friendsPath;

	[SerializeField]
	private GridLayoutGroup _gridLayout;

	[SerializeField]
	private RectTransform _comingSoonPanel;

	[SerializeField]
	private RectTransform _comingSoonPanel2;

	/// <summary>
	/// Number of consecutive levels treated as one window when merging friend markers.
	/// </summary>
	[SerializeField]
	private int _markerAggregationThreshold;

	[SerializeField]
	private ScrollRect _mapScrollRect;

	#endregion
	
	#region Fields

	private RegionDataManager _regionDataMgr;
	private Dictionary<int, float> _levelYPosition;
	private List<int> _orderedLevelList;
	private float _totalHeightPerRegion;

	#endregion

	#region Methods

	public override InteractableUIElement Init()
	{
		// Height of one region's band; the 60 taken off here is added back as a gap between
		// regions below.
		_totalHeightPerRegion = _gridLayout.cellSize.y + _gridLayout.spacing.y - 60;
		_regionDataMgr = GameManager.Instance.RegionDataManager;
		_levelYPosition = new Dictionary<int, float>();
		_orderedLevelList = new List<int>();

		// Example: with a band of 600 and four levels, the first region's levels get Y 3, 153, 303
		// and 453, and the next region starts at 3 + 600 + 60 = 663.
		float paddingStart = 3f;
		// Build map regions
		List<int> regionIds = _regionDataMgr.GetEnabledTravelableDataIds();
		foreach (int regionId in regionIds)
		{
			MinimapRegionComponent minimap = UIManager.Instance.AddComponent<MinimapRegionComponent>(_mapParentObj);
			minimap.Init(regionId);

			List<LevelMarkerData> levelsData = _regionDataMgr.GetDataById(regionId).GetAllLevelMarkerData();
			int levelCount = levelsData.Count;
			int levelMarkerIdx = 0;
			foreach (LevelMarkerData data in levelsData)
			{
				// A level already placed by an earlier region keeps that first position; skipping
				// it does not advance levelMarkerIdx, though levelCount still includes it.
				if (_levelYPosition.ContainsKey(data.LevelId))
				{
					// We've hit a duplicate level between region, skip it
					continue;
				}
				_levelYPosition[data.LevelId] = paddingStart + _totalHeightPerRegion/levelCount*(levelMarkerIdx++);
				_orderedLevelList.Add(data.LevelId);
			}

			paddingStart += _totalHeightPerRegion + 60;
		}

		// Moving these to the end after the minimaps are added puts _socialPath last, drawn above
		// the rest.
		_comingSoonPanel2.SetAsLastSibling();
		_comingSoonPanel.SetAsLastSibling();
		_socialPath.SetAsLastSibling();

		// Build social outlines
		SetPlayerProgress();
		// Subscribed before the request so a reply raised during FetchSocialGraph is still
		// handled.
		Events.Instance.AddListener<SocialGraphUpdateEvent>(OnSocialProgressionUpdated, false);
		SocialManager.Instance.FetchSocialGraph();

		int highestUnlockedRegionId = _regionDataMgr.GetHighestUnlockedRegionId();
		int regionIndex = regionIds.IndexOf(highestUnlockedRegionId);
	// An unknown region falls back to index 0, the start of the scroll range.
	if(regionIndex == -1)
		{
			DebugLog.LogWarning("Cannot find region " + highestUnlockedRegionId + " in the enabled region list");
			regionIndex = 0;
		}
		// Example: the third of five regions gives 2 / 5 = 0.4.
		float scrollTo = (float)regionIndex/(float)regionIds.Count;
		_mapScrollRect.verticalNormalizedPosition = scrollTo;
		
		return base.Init();
	}

	private void OnSocialProgressionUpdated(SocialGraphUpdateEvent evt)
	{
		List<SocialGraphData> listData = evt.GraphData;
		// Group by highest level
		Dictionary<int, List<string>> friendsPerLevel = new Dictionary<int, List<string>>();
		foreach (SocialGraphData item in listData)
		{
			// Entries are keyed by the parsed HighestLevel number, which SetPostion then looks up
			// as a level id; numbers with no placed level leave their marker unpositioned.
			if(string.IsNullOrEmpty(item.HighestLevel))
			{
				// Friend never played the game, skip the player
				continue;
			}
			int levelNumber = 0;
			try
			{
				// A value that fails to parse is logged and that friend is skipped.
				levelNumber = int.Parse(item.HighestLevel);
			}
			catch
			{
				DebugLog.LogError("Bad highest level number " + item.HighestLevel + " returned for player " + item.FacebookData.FacebookId);
				continue;
			}

			if (!friendsPerLevel.ContainsKey(levelNumber))
			{
				friendsPerLevel[levelNumber] = new List<string>();
			}
			friendsPerLevel[levelNumber].Add(item.FacebookData.FacebookId);
		}

		// Remove congestion by grouping bars close together
		AggregateSocialData(friendsPerLevel);

		// Create ui objects under friend path
		foreach (KeyValuePair<int, List<string>> item in friendsPerLevel)
		{
			// Add components
			FriendsProgressComponent item2 = UIManager.Instance.AddComponent<FriendsProgressComponent>(_friendsPath.gameObject);
			item2.Init(item.Value);

			// Set position path
			SetPostion(item.Key, item2.GetComponent<RectTransform>());
		}
	}

	public void SetPlayerProgress()
	{
		LevelMarkerData playerLevel = _regionDataMgr.GetHighestCompletedLevel();

		// No completed level yet, use the next unlocked level of the first region
		if(playerLevel == null)
		{
			// With nothing completed, the player sits on the highest incomplete unlocked marker of
			// region id 1.
			playerLevel = _regionDataMgr.GetDataById(1).GetHighestIncompleteUnlockedMarker() as LevelMarkerData;
		}

		int curLevelId = playerLevel.LevelId;

		// Move to new level
		PlayerBalloonComponent playerPortrait = UIManager.Instance.AddComponent<PlayerBalloonComponent>(_playerPath.gameObject);
		SetPostion(curLevelId, playerPortrait.GetComponent<RectTransform>());

		if (GameManager.Instance.AuthManager.IsFacebookLoggedIn)
		{
			// The picture arrives in a callback; the sprite spans the whole texture with a centred
			// pivot.
			SocialManager.Instance.GetFriendTexture(SocialManager.Instance.FacebookId, delegate(Texture2D texture){
				Sprite playerImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				playerPortrait.SetPlayerPicture(playerImage);
			});
		}
		else
		{
			// Without a login the current outfit's campsite image is used instead.
			playerPortrait.SetPlayerPicture(CharacterContentManager.Instance.GetCampsiteButtonImage(CharacterManager.Instance.GetCurrentOutfit()));
		}
	}

	public override void OnDestroy() 
	{
		Events.Instance.RemoveListener<SocialGraphUpdateEvent>(OnSocialProgressionUpdated);

		base.OnDestroy();
	}

	/// <summary>
	/// Level ids with no stored position leave the marker where it was created.
	/// </summary>
	private void SetPostion(int levelId, RectTransform marker)
	{
		if (!_levelYPosition.ContainsKey(levelId))
		{
			return;
		}

		marker.anchoredPosition = new Vector2(0, _levelYPosition[levelId]);
	}

	private void AggregateSocialData(Dictionary<int, List<string>> friendsPerLevel)
	{
		// Modifies the original, moves everything up into highest index of the set
		int maxIdx = _orderedLevelList.Count;
		// The bound keeps levelIdx + k inside _orderedLevelList; with fewer levels than the
		// threshold the loop does not run and nothing is merged.
		for (int levelIdx = 0; levelIdx <= (maxIdx - _markerAggregationThreshold); ++levelIdx)
		{
			// Count number of friends collected in range
			int count = 0;
			List<int> cachedIds = new List<int>();
			List<string> cachedFriends = new List<string>();
			for(int k = 0; k < _markerAggregationThreshold; ++k)
			{
				int cachedId = _orderedLevelList[levelIdx + k];
				if(friendsPerLevel.ContainsKey(cachedId))
				{
					cachedIds.Add(cachedId);
					
					// Collect friend and total count
					cachedFriends.AddRange(friendsPerLevel[cachedId]);
					count += friendsPerLevel[cachedId].Count;

					// Removed here and re-added below under the window's highest id.
					friendsPerLevel.Remove(cachedId);
				}
			}
			// Create one combined value if we need to
			if(count == 0)
			{
				// An empty window is skipped whole; with the loop's own increment the next window
				// starts right after it.
				levelIdx += _markerAggregationThreshold - 1;
			}
			else
			{
				// Example with threshold 3, levels [10..15] and one friend each at 11 and 12: the
				// first window gathers both, stores them under 12, count 2 skips to the window
				// 13–15, which is empty, and the loop ends with {12: both friends}.
				int upperLevel = cachedIds.Max();
				friendsPerLevel[upperLevel] = cachedFriends;

				// count is friends, not levels; a window holding one friend is put back under its
				// key and the next window starts only one level later.
				if(count > 1)
				{
					// Skip this whole range as we compacted it all
					levelIdx += _markerAggregationThreshold - 1;
				}
			}
		}
	}
	#endregion

}
