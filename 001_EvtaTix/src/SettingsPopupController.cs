/*
 * Runs the settings popup. Refresh syncs the controls with the Facebook login state, guild
 * membership and leadership, and the persisted music, sound and notification flags. Each action
 * either writes a setting straight to PlayerPersistenceManager or opens a confirmation. Facebook
 * login and guild leave or delete subscribe to their completion events and call Refresh when those
 * events arrive. OnDestroy drops the help-count subscription and both event listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Cymetec;
using I2.Loc;
using Facebook.Unity;
using Ninja;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Logic.Specialization.Events;

public class SettingsPopupController : PopupController
{
	[SerializeField] private Text _clientIdText;
	[SerializeField] private Text _facebookButtonText;
	[SerializeField] private Toggle _notificationToggle;
	[SerializeField] private Button _guildButton;
	[SerializeField] private Toggle _musicToggle;
	[SerializeField] private Toggle _soundToggle;
	[SerializeField] private Button _helpButton;
	[SerializeField] private Text _guildButtonText;

	
	// Set by the Cymetec HelpNotificationCountReceived event
	private int _helpNotificationCount;
	private static string DELETE_KEY = "Club_Delete_Confirm";
	private static string LEAVE_KEY = "Club_Leave_Confirm";
	private static string BTN_DELETE = "Btn_Delete_Club";
	private static string BTN_LEAVE = "Btn_Leave_Club";
	
	public override InteractableUIElement Init()
	{
		_clientIdText.text = String.Empty;
		CymetecPlatform.Instance.OnHelpNotificationCountReceived += OnCountReceived;
		Refresh();
		return base.Init();
	}

	public void ShowClientIdText()
	{
		// Each call toggles the debug text. Empty text builds "<version> - <checksum>-<last 36
		// chars of IdentityId>", a newline, then the remote data version. Non-empty text clears
		// it.
		if(_clientIdText.text.Length == 0)
		{
			string debugstring = SingletonGameObject<GameManager>.Instance.ClientDisplayVersion + " - ";
			int len = 36;
			// Data version
			debugstring += SingletonGameObject<StoreManager>.Instance.DataChecksum + "-";
			// Substring needs an IdentityId of at least 36 characters, otherwise it throws
			// ArgumentOutOfRangeException.
			debugstring += SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId.Substring(SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId.Length - len, len) + "\n";
			debugstring += SingletonGameObject<GameDataTransactionManager>.Instance.RemoteGameDataVersion;
			_clientIdText.text = debugstring;
		}
		else
		{
			_clientIdText.text = String.Empty;
		}
	}

	public void OnMusic()
	{
		SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled = _musicToggle.isOn;
	}
	
	public void OnSound()
	{
		SingletonGameObject<PlayerPersistenceManager>.Instance.SoundDisabled = _soundToggle.isOn;
	}
	
	public void OnHelp()
	{
		// Without the storage permission, help is not shown on this tap. Instead an explanation
		// popup offers RequestPermissions behind its Continue button.
		if(!CymetecPlatform.Instance.CheckPermission(DangerousAndroidPermission.WRITE_EXTERNAL_STORAGE))
		{
			//Provide a popup message explaining the need for permissions
			SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>().Init(
				ScriptLocalization.Get("REQUEST_PERMISSION_MSG"),
				SingletonGameObject<GameManager>.Instance.RequestPermissions,
				ScriptLocalization.Get("Continue"),
				ScriptLocalization.Get("Cancel")
			);
			return;
		}

		CymetecPlatform.Instance.ShowHelp();
	}

	public void OnNotification()
	{
		// The toggle shows notifications as enabled, so the stored flag is its inverse.
		SingletonGameObject<PlayerPersistenceManager>.Instance.NotificationsDisabled = !_notificationToggle.isOn;
	}

	public void OnFacebook()
	{
		if (FB.IsLoggedIn) 
		{
			RequestFacebookLogout();
		} else 
		{
			// Subscribes before raising the request, so a completion raised during Raise is still
			// caught.
			Events.Instance.AddListener<AuthEvent>(OnFacebookLogin);
			Events.Instance.Raise<AuthEvent>(new AuthEvent(){EventType = AuthEvent.Type.FBLoginRequested});
		}
	}


	private void RequestFacebookLogout()
	{
		// Logout happens only when the popup reports true.
		SingletonGameObject<UIManager>.Instance.OpenPopup<FacebookLogoutPopupController>().Init(
			delegate(bool confirmResult){ if(confirmResult){SingletonGameObject<GameManager>.Instance.AuthManager.ForceFacebookLogout();}}
		);
	}

	public void OnGoogle()
	{

	}
	
	public void OnGuild()
	{
		// Guild leaders get the delete confirmation, and all other members get the leave
		// confirmation.
		if(GuildUtils.IAmGuildLeader())
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>().Init(ScriptLocalization.Get(DELETE_KEY),DeleteGuild);
		}
		else
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmationPopupController>().Init(ScriptLocalization.Get(LEAVE_KEY),LeaveGuild);
		}
	}

	private void LeaveGuild()
	{
		// The listener is added before the request, so the GuildUnsetEvent that follows triggers
		// Refresh.
		Events.Instance.AddListener<GuildUnsetEvent>(OnGuildUnset);
		SingletonGameObject<GameManager>.Instance.GuildManager.QuitGuild(SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId);
	}
	
	private void DeleteGuild()
	{
		Events.Instance.AddListener<GuildUnsetEvent>(OnGuildUnset);
		SingletonGameObject<GameManager>.Instance.GuildManager.DeleteGuild();
	}

	private void OnFacebookLogin(AuthEvent msg)
	{
		// Other AuthEvent types keep the listener subscribed until the login request completes.
		if(msg.EventType != AuthEvent.Type.FBLoginRequestComplete){ return; }
		Events.Instance.RemoveListener<AuthEvent>(OnFacebookLogin);
		Refresh();
	}

	private void OnGuildUnset(GuildUnsetEvent msg)
	{
		Events.Instance.RemoveListener<GuildUnsetEvent>(OnGuildUnset);
		Refresh();
	}

	// Count is received by the Cymetec event
	private void OnCountReceived(int count)
	{
		_helpNotificationCount = count;
		if (_helpNotificationCount == 0)
			return;
	}
	
	public override void Refresh()
	{
		// Requests a fresh help count, which arrives later through OnCountReceived.
		CymetecPlatform.Instance.UpdateHelpNotificationCount();
	
		if(FB.IsLoggedIn)
		{
			_facebookButtonText.text = ScriptLocalization.Get("FB_Disconnect");
		}
		else
		{
			_facebookButtonText.text = ScriptLocalization.Get("FB_Connect");
		}

		if(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild == null)
		{
			_guildButton.gameObject.SetActive(false);
		}
		else
		{
			_guildButton.gameObject.SetActive(true);
			if(GuildUtils.IAmGuildLeader())
			{
				_guildButtonText.text = ScriptLocalization.Get(BTN_DELETE);
			}
			else
			{
				_guildButtonText.text = ScriptLocalization.Get(BTN_LEAVE);
			}
		}

		bool musicIsInteractable = false;
		// While external music plays, the music toggle is made non-interactive and keeps its
		// current state.
		if(RedemptionNative.IsUserPlayingExternalMusic())
		{
			musicIsInteractable = true;
			_musicToggle.interactable = false;
		}

		if(!musicIsInteractable)
		{
			_musicToggle.isOn = SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled;
		}
		
		_soundToggle.isOn = SingletonGameObject<PlayerPersistenceManager>.Instance.SoundDisabled;
		// Inverted to match OnNotification, so that on means notifications are enabled.
		_notificationToggle.isOn = !SingletonGameObject<PlayerPersistenceManager>.Instance.NotificationsDisabled;
		base.Refresh();
	}

	public override void OnDestroy()
	{
		CymetecPlatform.Instance.OnHelpNotificationCountReceived -= OnCountReceived;
		Events.Instance.RemoveListener<AuthEvent>(OnFacebookLogin);
		Events.Instance.RemoveListener<GuildUnsetEvent>(OnGuildUnset);
		base.OnDestroy();
	}
}
