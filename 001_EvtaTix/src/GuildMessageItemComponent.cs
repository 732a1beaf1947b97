/*
 * Renders one guild chat row in one of two layouts: messages the signed-in player wrote use the
 * "me" container, and all others use the default container. The default layout switches between
 * system and player backing art through SetBacking. The list view calls SetData with a description
 * or null, and each call clears or rewrites the row's text and icons, so a reused row keeps no
 * earlier content. Icons with no sprite are made transparent rather than hidden.
 */
using I2.Loc;
using EvtaTix;
using EvtaTix.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;
using EvtaTix.TransactionServer;

public class GuildMessageItemComponent : ListViewItem, IResizableItem
{
	[SerializeField]
	GameObject _defaultContainer;

	[SerializeField]
	Image _defaultIcon;

	[SerializeField]
	Text _defaultName;

	[SerializeField]
	Text _defaultMessage;

	[SerializeField]
	Text _defaultTime;

	[SerializeField]
	Image _defaultBacking;

	[SerializeField]
	Image _defaultArrow;

	[SerializeField]
	Image _systemBacking;

	[SerializeField]
	Image _systemArrow;

	[SerializeField]
	Image[] _defaultFrames;

	[SerializeField]
	GameObject _meContainer;

	[SerializeField]
	Image _meIcon;

	[SerializeField]
	Text _meMessage;

	[SerializeField]
	Text _meTime;

	[SerializeField]
	Image[] _meFrames;

	public bool SetNativeSize = true;

	/// <summary>
	/// Built anew on each read; lists the icon parents and text objects of both layouts for
	/// resizing.
	/// </summary>
	public GameObject[] ObjectsToResize 
	{
		get { return new GameObject[] { _defaultIcon.transform.parent.gameObject, _defaultName.gameObject, _defaultMessage.gameObject, _defaultTime.gameObject, _meIcon.transform.parent.gameObject, _meMessage.gameObject, _meTime.gameObject }; }
	}

	/// <summary>
	/// Lets other code read the member whose message this row shows; it is null after SetData is
	/// given null.
	/// </summary>
	public GuildMember Creator { get; set; }

	public void SetData( GuildMessageItemDescription item )
	{
		// A null item blanks both layouts and hides all role frames, but leaves the two container
		// toggles as they were.
		if( item == null )
		{
			_defaultIcon.sprite = null;
			_defaultName.text = string.Empty;
			_defaultMessage.text = string.Empty;
			_defaultTime.text = string.Empty;
			foreach( Image frame in _defaultFrames )
			{
				frame.gameObject.SetActive( false );
			}

			_meIcon.sprite = null;
			_meMessage.text = string.Empty;
			_meTime.text = string.Empty;
			foreach( Image frame in _meFrames )
			{
				frame.gameObject.SetActive( false );
			}

			Creator = null;
		}
		else
		{
			Creator = item.Creator;

			// A creator ID equal to the signed-in identity selects the "me" layout, which has no
			// name field.
			if( item.GuildMessage.CreatorUserID == SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId )
			{
				_defaultContainer.SetActive(false);
				_meContainer.SetActive(true);

				_meIcon.sprite = item.Icon;
				_meMessage.text = item.GuildMessage.Body;
				_meTime.text = GuildUtils.TimeAgo(PlayerClockManager.DateTimeFromMillisFromEpoch(item.GuildMessage.CreationTimeMillis));

				GuildUtils.SetFrame(item.GuildMessage.CreatorGuildRole, _meFrames);
			}
			else
			{
				_defaultContainer.SetActive( true );
				_meContainer.SetActive(false);

				// System messages use their own backing and arrow and show an empty name, so
				// Creator is read only for player messages.
				SetBacking(item.GuildMessage.CreatorUserID == GuildManager.GUILD_SYSTEM_MESSAGE);

				_defaultIcon.sprite = item.Icon;
				_defaultName.text = (item.GuildMessage.CreatorUserID != GuildManager.GUILD_SYSTEM_MESSAGE) ? Creator.PlayerName : string.Empty;
				_defaultMessage.text = item.GuildMessage.Body;
				_defaultTime.text = GuildUtils.TimeAgo(PlayerClockManager.DateTimeFromMillisFromEpoch(item.GuildMessage.CreationTimeMillis));

				GuildUtils.SetFrame(item.GuildMessage.CreatorGuildRole, _defaultFrames);
			}
		}

		if( SetNativeSize == true )
		{
			_defaultIcon.SetNativeSize();
			_meIcon.SetNativeSize();
		}

		// Runs after the optional SetNativeSize so that an icon with no sprite is drawn clear
		// instead of as a plain white box.
		_defaultIcon.color = ( _defaultIcon.sprite == null ) ? Color.clear : Color.white;
		_meIcon.color = ( _meIcon.sprite == null ) ? Color.clear : Color.white;
	}

	/// <summary>
	/// Exactly one backing and arrow pair is active: the system pair when true, the default pair
	/// when false.
	/// </summary>
	void SetBacking(bool isSystemMessage)
	{
		_systemBacking.gameObject.SetActive(isSystemMessage);
		_systemArrow.gameObject.SetActive(isSystemMessage);
		_defaultBacking.gameObject.SetActive(!isSystemMessage);
		_defaultArrow.gameObject.SetActive(!isSystemMessage);
	}
}
