/*
 * Shows a leaderboard for one level, with Facebook login and invite buttons as fallbacks.
 * Init(int) stores the level id, registers both buttons for SetInteractablesEnabled and hides
 * them, then calls Init(), which plays the enter animation and either shows the login prompt or
 * starts a fetch. FetchLeaderboard subscribes to LeaderboardUpdatedEvent before asking the
 * manager, and the handler builds one row per entry. A login click waits out the click sound,
 * raises a login request and listens for AuthEvent; a completed login starts the fetch. OnDestroy
 * removes both listeners in case either wait is still pending.
 */
using I2.Loc;
using EvtaTix.Match.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardWidget : WidgetController
{
	#region Serialized Fields

	[SerializeField]
	private GameObject _content;

	[SerializeField]
	private Text _message;

	[SerializeField]
	private ButtonComponent _loginButton;

	[SerializeField]
	private ButtonComponent _inviteButton;

	#endregion

	#region Fields

	private int _levelId;

	#endregion

	/// <summary>
	/// Does nothing when no animator is assigned.
	/// </summary>
	public virtual void TransitionOut()
	{
		if (_animator != null)
		{
			_animator.SetTrigger("ExitPortraitWithWidgets");
		}
	}

	public override InteractableUIElement Init()
	{
		if (_animator != null)
		{
			_animator.SetTrigger("EnterPortraitWithWidgets");
		}

		bool fbLoggedIn = GameManager.Instance.AuthManager.IsFacebookLoggedIn;
		// Without a login nothing is fetched; the leaderboard is loaded later by OnLogin once a
		// login request completes.
		if (!fbLoggedIn)
		{
			_loginButton.gameObject.SetActive(true);
			_message.text = ScriptLocalization.Get("FBLogin_Leaderboard");

			return base.Init();
		}

		FetchLeaderboard();

		return base.Init();
	}

	/// <summary>
	/// Entry point for this widget: _levelId must be set and the buttons registered before Init()
	/// runs, because the fetch and the interactable toggling both depend on them.
	/// </summary>
	public void Init(int levelId)
	{
		_levelId = levelId;
		
		RegisterInteractableElements(_loginButton, _inviteButton);

		_loginButton.gameObject.SetActive(false);
		_inviteButton.gameObject.SetActive(false);

		Init();
	}

	private void FetchLeaderboard()
	{
		_loginButton.gameObject.SetActive(false);
		_inviteButton.gameObject.SetActive(false);

		_message.text = "Loading...";

		// Subscribing before the request means a reply raised during the FetchLeaderboard call
		// itself still reaches the handler.
		Events.Instance.AddListener<LeaderboardUpdatedEvent>(OnLeaderboardUpdated, false);
		GameManager.Instance.LeaderboardManager.FetchLeaderboard(_levelId);
	}

	private void OnLeaderboardUpdated(LeaderboardUpdatedEvent msg)
	{
		// Replies for other levels are ignored and the listener stays subscribed, waiting for this
		// level.
		if (msg.LevelId != _levelId)
		{
			return;
		}

		Events.Instance.RemoveListener<LeaderboardUpdatedEvent>(OnLeaderboardUpdated);

		_message.text = string.Empty;

		List<LeaderboardManager.LeaderboardElement> list = GameManager.Instance.LeaderboardManager.Leaderboard[_levelId];
		// An empty list shows the invite button and text instead of rows.
		if (list.Count == 0)
		{
			_inviteButton.gameObject.SetActive(true);
			_message.text = ScriptLocalization.Get("FB_Invite_Desc");

			return;
		}

		for (int i=0; i < list.Count; i++)
		{
			// Only the first ten entries, in list order, become rows.
			if (i >= 10) break; // Cap at 10 list items

			string[] strSplit = list[i].PlayerName.Split(' ');
			if (strSplit.Length == 0)
			{
				continue;
			}
			// Keeps the first word and the initial of the last word, e.g. "Ann Marie Lee" becomes
			// "Ann L"; a single word "Ann" becomes "Ann A".
			string displayName = strSplit[0] + " " + strSplit[strSplit.Length - 1].Substring(0, 1);

			UIManager.Instance.AddComponent<LeaderboardComponent>(_content).Init(displayName, list[i].Score, list[i].Rank, list[i].FacebookId);
		}
	}

	public void OnLoginRequest()
	{
		if (!GameManager.Instance.AssertInternetReachability(true))
		{
			return;
		}

		// Interaction stays off until the coroutine finishes after the click sound's length.
		SetInteractablesEnabled(false);
		StartCoroutine(RaiseFacebookLoginEvent(AudioManager.Instance.GetSoundLength(_loginButton.OnClickAudioId)));
	}

	public void OnInviteRequest()
	{
		SetInteractablesEnabled(false);
		StartCoroutine(InviteFriends(AudioManager.Instance.GetSoundLength(_inviteButton.OnClickAudioId)));
	}

	private void OnLogin(AuthEvent msg)
	{
		if (msg.EventType != AuthEvent.Type.FBLoginRequestComplete)
		{
			return;
		}

		// Only a completed login ends the wait; other AuthEvent types leave the listener in place.
		Events.Instance.RemoveListener<AuthEvent>(OnLogin);

		FetchLeaderboard();
	}

	public void EnableInteraction( bool enable )
	{
		SetInteractablesEnabled(enable);
	}

	public override void OnDestroy() 
	{
		Events.Instance.RemoveListener<LeaderboardUpdatedEvent>(OnLeaderboardUpdated);
		Events.Instance.RemoveListener<AuthEvent>(OnLogin);

		base.OnDestroy();
	}

	private IEnumerator RaiseFacebookLoginEvent(float delay)
	{
		// Realtime wait, so a paused timeScale does not stall the login request.
		yield return new WaitForSecondsRealtime(delay);

		Events.Instance.AddListener<AuthEvent>(OnLogin, false);
		Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.FBLoginRequested });
		SetInteractablesEnabled(true);
	}

	private IEnumerator InviteFriends(float delay)
	{
		yield return new WaitForSecondsRealtime(delay);

		SocialManager.Instance.InviteFriends();
		SetInteractablesEnabled(true);
	}
}
