/*
 * Friend picker used for sending lives, asking for lives or inviting to a club. Init sets the
 * title and fills a tile list from the social manager's friends, with every tile preselected. On
 * guild invites, friends already in a guild are dropped; otherwise the social manager's excluded
 * ids are removed. The non-default tab instead queries Facebook for invitable friends and loads
 * their pictures by URL. Submit sends one request covering the selected ids, and the select-all
 * toggle and per-tile toggles keep the selection state in the list's data items.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Utilities;
using System.Collections.Generic;
using I2.Loc;
using Facebook.Unity;
using EvtaTix;
using UIWidgets;

public class MFSController : PopupController
{
	[SerializeField]
	private TileView _list;

	[SerializeField]
	private Text _title;

	[SerializeField]
	private Toggle _selectAllToggle;

	[SerializeField]
	private Button _askButton;

	[SerializeField]
	private UIWidgets.Tabs _tabs;

	private string _activeTabName;
	private RequestType _requestType;

	private bool _isToggleAllOff = false;
	/// <summary>
	/// Rebuilt on each population; each entry is a friend map with at least "id" and "name".
	/// </summary>
	private List<Dictionary<string, object>> _eligibleFriends;
	/// <summary>
	/// Null on the default tab; filled from the invitable-friends response so picture URLs can be
	/// looked up by id.
	/// </summary>
	private List<object> _allFriends;

	private void ShowFriends()
	{
		foreach (var friend in _eligibleFriends)
		{
			TileViewItem item;
			string id = friend["id"].ToString();

			// The label is the first word plus the initial of the last word; for example, "First
			// Middle Last" becomes "First L", and a one-word "Solo" becomes "Solo S".
			string[] nameSplit = friend["name"].ToString().Split(' ');

			if (nameSplit.Length == 0)
			{
				continue;
			}

			item = new TileViewItem()
			{
				Name = nameSplit[0] + " " + nameSplit[nameSplit.Length - 1].Substring(0, 1),
				ID = id,
				IsSelected = true,
			};

			// The default tab loads textures by friend id; the other tab resolves each picture URL
			// from _allFriends.
			if (_activeTabName == _tabs.DefaultTabName)
			{
				SingletonGameObject<SocialManager>.Instance.GetFriendTexture(id, (Texture2D texture) =>
				{
					item.Icon = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
					// Icons arrive asynchronously, so the list is refreshed after each one is set.
					_list.UpdateItems();
				});
			}
			else
			{
				SingletonGameObject<SocialManager>.Instance.LoadPictureURL(FacebookUtils.GetFullPictureUrl(_allFriends, id), (Texture2D texture) =>
				{
					item.Icon = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
					_list.UpdateItems();
				});
			}

			// The tile is added right away and gets its icon later through the captured item
			// reference.
			_list.Add(item);
		}
	}

	public void Init(RequestType type)
	{
		// Each Init starts on the default tab.
		_activeTabName = _tabs.DefaultTabName;
		_requestType = type;
		
		if (type == RequestType.Send)
		{
			_title.text = ScriptLocalization.Get("Title_Send_Life");
		}
		else if (type == RequestType.Ask)
		{
			_title.text = ScriptLocalization.Get("Title_Request_Life");
		}
		else if (type == RequestType.GuildInvite)
		{
			_title.text = ScriptLocalization.Get("Title_Invite_Club");
		}

		GetFriendsWithApp();

		base.Init();
	}

	private void GetFriendsWithApp()
	{
		_allFriends = null;
		PopulateEligibleFriends(SingletonGameObject<SocialManager>.Instance.Friends, SingletonGameObject<SocialManager>.Instance.SocialGraph);

		if (_eligibleFriends.Count > 0)
		{
			ShowFriends();
			_selectAllToggle.isOn = true;
		}
	}

	private void PopulateEligibleFriends(List<object> friends, List<SocialGraphData> socialData = null)
	{
		_eligibleFriends = new List<Dictionary<string, object>>();

		// Guild invites exclude friends whose social graph entry has a non-empty guild id; friends
		// with no graph entry stay eligible.
		if (_requestType == RequestType.GuildInvite)
		{
			foreach (var f in friends)
			{
				Dictionary<string, object> friend = (Dictionary<string, object>)f;

				SocialGraphData graphData = null;
				if (socialData != null)
				{
					graphData = socialData.Find((x) => x.FacebookData.FacebookId == (string)friend["id"]);

					if (graphData != null && !string.IsNullOrEmpty(graphData.GuildMembership.GuildId))
					{
						continue;
					}
				}

				_eligibleFriends.Add(friend);
			}
		}
		else
		{
			// For send and ask, any friend id in the excluded list is skipped.
			var excludedFriends = SingletonGameObject<SocialManager>.Instance.ExcludedFriends();

			foreach (var f in friends)
			{
				Dictionary<string, object> friend = (Dictionary<string, object>)f;

				string id = friend["id"].ToString();
				if (excludedFriends.Contains(id))
				{
					continue;
				}

				_eligibleFriends.Add(friend);
			}
		}
	}

	public void ToggleOne(TileViewComponent component)
	{
		var item = _list.DataSource[component.Index];
		if (item == null)
			return;

		item.IsSelected = component.Checkmark.isOn;

		// Clearing one tile clears select-all. The flag is raised around the isOn change so that
		// ToggleAll, if fired by the toggle, returns without deselecting the other tiles.
		if (!component.Checkmark.isOn)
		{
			//we turned it off, turn off ToggleAll
			_isToggleAllOff = true;
			_selectAllToggle.isOn = false;
			_isToggleAllOff = false;
		}
	}

	public void ToggleAll()
	{
		if (_isToggleAllOff)
		{
			return;
		}

		foreach (var item in _list.DataSource)
		{
			// Sets every tile to the toggle's new state.
			item.IsSelected = _selectAllToggle.isOn;
		}

		_list.UpdateItems();
	}

	public void OnSubmit()
	{
		List<string> requestTo = new List<string>();
		foreach (var item in _list.DataSource)
		{
			if (!item.IsSelected)
				continue;

			requestTo.Add(item.ID);
		}

		// With nothing selected, no request is sent, but the popup still closes.
		if (requestTo.Count > 0)
		{
			SingletonGameObject<SocialManager>.Instance.SendRequests(requestTo, _requestType);
		}

		ClosePopup();
	}

	public void OnTabClick(Button button)
	{
		//dont reload if clicking the same tab
		if (button.name == _activeTabName)
			return;

		_activeTabName = button.name;
		// The old tiles are removed before the new tab's friends are loaded.
		ClearList();

		if (_activeTabName == _tabs.DefaultTabName)
		{
			GetFriendsWithApp();
		}
		else
		{
			GetInvitableFriends();
		}
	}

	public void OnInviteRequest()
	{
		SingletonGameObject<SocialManager>.Instance.InviteFriends();
	}

	private void ClearList()
	{
		if (_list.DataSource.Count > 0)
			_list.Clear();
	}

	#region invite

	private void GetInvitableFriends()
	{
		// Graph API call for up to 50 invitable friends, each with name, id and a 100x100 picture.
		FB.API("/me?fields=invitable_friends.fields(name,id,picture.width(100).height(100)).limit(50)", HttpMethod.GET, OnGetInvitableFriends);
	}

	private void OnGetInvitableFriends(IGraphResult result)
	{
		// On a failed call the cleared list stays empty and only an error is logged.
		if (result.ResultDictionary == null || result.Error != null)
		{
			DebugLog.LogError("FB get me/ FAILED!!!");
			return;
		}

		_allFriends = FacebookUtils.DeserializeJSONFriends(result.RawResult, FacebookUtils.INVITABLE_FRIENDS);
		PopulateEligibleFriends(_allFriends);

		if(_eligibleFriends.Count > 0)
		{
			ShowFriends();
			_selectAllToggle.isOn = true;
		}
	}

	#endregion

	public override void OnDestroy()
	{
		// Tiles are cleared before the friend lists are released.
		ClearList();

		_allFriends = null;
		_eligibleFriends = null;

		base.OnDestroy();
	}
}
