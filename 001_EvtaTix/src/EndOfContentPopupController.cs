/*
 * End-of-content popup that shows a login button when the player is not logged into Facebook and
 * an invite button when they are. Each button closes the popup, then raises a login request or
 * starts friend invites.
 */
using UnityEngine;

using EvtaTix;
using EvtaTix.Utilities;

public class EndOfContentPopupController : PopupController
{
	#region Editor Fields
	[SerializeField]
	private GameObject _connectButton;
	[SerializeField]
	private GameObject _inviteButton;
	#endregion

	#region Init and cleanup

	public override InteractableUIElement Init()
	{
		// start hidden if we're logged in, visible if we're not
		bool isLoggedIn = SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn;
		_connectButton.SetActive(!isLoggedIn);
		_inviteButton.SetActive(isLoggedIn);
		return base.Init();
	}

	#endregion

	#region UI Callbacks
	public void OnLoginClick()
	{
		ClosePopup();
		Events.Instance.Raise(new AuthEvent { EventType = AuthEvent.Type.FBLoginRequested});
	}

	public void OnInviteRequest()
	{
		ClosePopup();
		SingletonGameObject<SocialManager>.Instance.InviteFriends();
	}

	#endregion
}
