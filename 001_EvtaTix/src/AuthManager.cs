/*
 * Manages the player's Cognito identity and AWS credentials and links them to an optional Facebook
 * login. Init gets an identity, first initialising the Facebook SDK when needed.
 * HandleIdentityResult stores the identity, and InitCredentials fetches credentials, raises
 * CognitoAuthComplete and then requests Facebook profile data. Credential failures go through
 * HandleCredentialsException, which may reopen the Facebook login with a retry callback, force a
 * logout, or raise error events. A Facebook login runs ShowFBNativeLogin, FBLoginCallback, an
 * optional progress check, and then FinishFacebookLogin, which adds the token to the provider and
 * fetches credentials again. A change from one identity to another, and every forced logout, ends
 * in an application restart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using I2.Loc;
using Facebook.Unity;
using Amazon.Runtime;
using Amazon.CognitoIdentity;
using EvtaTix;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Cymetec;

using Newtonsoft.Json;
using LeanplumSDK;

using EvtaTix.LocalDataCache;

public class AuthManager
{
	/// <summary>
	/// One credentials provider is shared by every method. Its IdentityChangedEvent drives the
	/// restart path in HandleIdentityChanged, and Facebook tokens are attached to it with AddLogin.
	/// </summary>
	private CognitoAWSCredentials cognitoProvider;
	/// <summary>
	/// These read permissions are requested on every Facebook login, whether the user started it or
	/// a NotAuthorizedException did.
	/// </summary>
	private static readonly ReadOnlyCollection<string> readOnlyFBPermissions = new ReadOnlyCollection<string>(new List<string>() { "public_profile", "email", "user_friends", "user_birthday" });
	public bool Authenticated
	{
		get
		{
			// True once HandleIdentityResult or HandleIdentityChanged has stored an identity id.
			// ClearCredentials makes it false again by nulling the id.
			return !string.IsNullOrEmpty(IdentityId);
		}
	}
	public string IdentityId 
	{ 
		get 
		{ 
			return _identity; 
		} 
	}
	/// <summary>
	/// Set true only after SendFacebookData has had the Facebook data accepted by the player
	/// service. Init, ClearCredentials and a queued identity change set it back to false.
	/// </summary>
	public bool IsFacebookLoggedIn
	{
		get;
		private set;
	}
	/// <summary>
	/// True while the native Facebook login is open, so the app-open event raised on return does
	/// not trigger a credential refresh. OnAppEvent clears it on the next Open.
	/// </summary>
	public bool WaitingForFacebookNative
	{
		get;
		private set;
	}

	/// <summary>
	/// HandleIdentityChanged queues its restart work here rather than running it inside the
	/// provider's event handler.
	/// </summary>
	private DeferredEventProcessor _deferredEventProcessor;

	public AuthManager()
	{
		cognitoProvider = new CognitoAWSCredentials("YOUR_COGNITO_IDENTITY_POOL_ID", Amazon.RegionEndpoint.USWest2);
		// The handler is subscribed before anything requests an identity, so even the first
		// identity assignment reaches HandleIdentityChanged.
		cognitoProvider.IdentityChangedEvent += HandleIdentityChanged;

		// Restart and app-lifecycle listeners are added only after start-up completes.
		Events.Instance.AddListener<StartupCompleteEvent>(OnStartupComplete);

		// This creates an anonymous empty singleton GO for self management
		_deferredEventProcessor = SingletonGameObject<DeferredEventProcessor>.Instance;
	}

	private void OnStartupComplete(StartupCompleteEvent msg)
	{
		// HandleApplicationRestart removes the AppEvent listener on restart, so the next start-up
		// completion adds it again.
		Events.Instance.AddListener<ApplicationRestartEvent>(HandleApplicationRestart);
		Events.Instance.AddListener<AppEvent>(OnAppEvent);
	}

	private void HandleApplicationRestart(ApplicationRestartEvent msg)
	{
		Events.Instance.RemoveListener<AppEvent>(OnAppEvent);
	}

	private void OnAppEvent(AppEvent msg)
	{
		switch (msg.EventType)
		{
			case AppEvent.Type.Open:
				{
					// Returning to the app refreshes credentials only when an identity exists and
					// the return was not caused by the native Facebook login. The flag is cleared
					// in either case.
					if (Authenticated && !WaitingForFacebookNative)
					{
						ForceRefreshCredentials();
					}
					WaitingForFacebookNative = false;
				}
				break;

			default:
			{}
			break;
		}
	}

	private string _identity;

	/// <summary>
	/// Logs out of Facebook, wipes the provider's logins, credentials and cached identity, resets
	/// PlayerKeyValue, and nulls the id so Authenticated becomes false. It does not request a new
	/// identity; ForceFacebookLogout does that afterwards.
	/// </summary>
	public void ClearCredentials()
	{
		IsFacebookLoggedIn = false;
		FB.LogOut();
		cognitoProvider.Clear();
		cognitoProvider.ClearIdentityCache();
		PlayerKeyValue.Reset();
		_identity = null;
	}

	/// <summary>
	/// Runs only when the transaction manager reports internet reachability; otherwise it only logs
	/// a warning. Cached credentials are cleared first so the fetch that follows cannot return
	/// them, and an exception in that fetch goes through HandleCredentialsException.
	/// </summary>
	public void ForceRefreshCredentials()
	{
		SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
		{
			cognitoProvider.ClearCredentials();
			// Should just call GetCognitoCredentialsAsync, but the game/unity will go zomgbrb if passing in an empty action inside
			GetCognitoCredentialsAsync((result) =>
			{
				if (result != null)
				{}
			});
		},
		() => { DebugLog.LogWarning("Could not refresh cognito credentials due to network not reachable"); });
	}

	/// <summary>
	/// A null callback is refused with an error log. A response goes straight to the callback. An
	/// exception goes to HandleCredentialsException with a retry that calls this method again with
	/// the same callback, so a successful Facebook re-login completes the original request. If the
	/// result has neither a response nor an exception, the callback is not called.
	/// </summary>
	public void GetCognitoCredentialsAsync(Action<ImmutableCredentials> callback)
	{
		if (callback == null)
		{
			DebugLog.LogError("Cognito Credentials callback is null - this is not supported");
			return;
		}

		cognitoProvider.GetCredentialsAsync(delegate (AmazonCognitoIdentityResult<ImmutableCredentials> result)
		{
			if (result.Response != null)
			{
				callback(result.Response);
			}
			else if (result.Exception != null)
			{
				HandleCredentialsException(result.Exception, () => 
				{
					GetCognitoCredentialsAsync(callback);
				});
			}
		}, null);
	}

	private void RaiseCognitoAuthErrorEvent(string message)
	{
		Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.CognitoAuthError, Info = message });
	}

	/// <summary>
	/// Clears the Facebook flag and then always ends in an identity request. The request is made
	/// directly when already authenticated or when Facebook is already initialised; otherwise
	/// FBInitCallback makes it once FB.Init finishes.
	/// </summary>
	public void Init()
	{
		IsFacebookLoggedIn = false;
		if (Authenticated)
		{
			cognitoProvider.GetIdentityIdAsync(HandleIdentityResult);
		}
		else
		{
			if (!FB.IsInitialized)
			{
				FB.Init(FBInitCallback, FBHideCallback);
			}
			else
			{
				// A restart (after a Facebook logout, or a start-up retry) finds Facebook already
				// initialised; the identity is still requested, as the start-up waits for it.
				FB.ActivateApp();
				cognitoProvider.GetIdentityIdAsync(HandleIdentityResult);
			}
		}
	}

	private void FBInitCallback()
	{
		// The listener for user login requests is added only when the SDK initialised, but the
		// identity is requested either way.
		if (FB.IsInitialized)
		{
			Events.Instance.AddListener<AuthEvent>(HandleFBLoginRequest);
			FB.ActivateApp();
		}
		else
		{
			DebugLog.LogError("Failed to initialize the Facebook SDK");
		}

		// An existing Facebook session's token is added as a login before the identity request, so
		// the identity comes back linked to that account.
		if (FB.IsLoggedIn)
		{
			cognitoProvider.AddLogin("graph.facebook.com", AccessToken.CurrentAccessToken.TokenString);
		}
		cognitoProvider.GetIdentityIdAsync(HandleIdentityResult);
	}

	private void FBHideCallback(bool isGameShown)
	{
		Debug.Log("FB Hide CB: " + ((isGameShown) ? "shown = true" : "shown = false"));
	}

	/// <summary>
	/// On failure it raises CognitoAuthError with the exception text and stops. On success it
	/// stores the id, passes it to the platform profile, forces a Leanplum content update, and then
	/// fetches credentials.
	/// </summary>
	private void HandleIdentityResult(AmazonCognitoIdentityResult<string> result)
	{
		if (result.Exception != null)
		{
			DebugLog.LogError("IdentityResult Exception: " + result.Exception.Message);
			Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.CognitoAuthError, Info = result.Exception.ToString() });
			return;
		}
		_identity = result.Response;
		CymetecPlatform.Instance.SetProfileUserId(IdentityId);
		Leanplum.ForceContentUpdate();
		InitCredentials();
	}

	private void InitCredentials()
	{
		// Success raises CognitoAuthComplete with the identity and then requests Facebook data.
		cognitoProvider.GetCredentialsAsync(delegate (AmazonCognitoIdentityResult<ImmutableCredentials> credentialsResult)
		{
			if (credentialsResult.Response != null)
			{
				Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.CognitoAuthComplete, Info = IdentityId });
				RequestFacebookData();
			}
			else if (credentialsResult.Exception != null)
			{
				// This callback runs only if HandleCredentialsException reaches a successful
				// Facebook re-login; FinishFacebookLogin has already requested Facebook data by
				// then.
				HandleCredentialsException(credentialsResult.Exception, () => 
				{
					Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.CognitoAuthComplete, Info = IdentityId });
				});
			}
		}, null);
	}

	/// <summary>
	/// Only the Facebook re-login path uses successCallback. A service error with an inner
	/// WebException, or an ArgumentNullException, raises only a transaction error. Any other
	/// service error or exception type raises both a CognitoAuthError and a transaction error.
	/// </summary>
	private void HandleCredentialsException(Exception baseException, Action successCallback)
	{
		if (baseException == null)
		{
			DebugLog.LogError("HandleCredentialsException null exception");
			Events.Instance.Raise(new TransactionErrorEvent("HandleCredentialsException Missing"));
			return;
		}

		if (baseException is AmazonServiceException)
		{
			AmazonServiceException aException = baseException as AmazonServiceException;
			string exceptionString = string.Format("errorType: {0} errorCode: {1} statusCode: {2} FB: {3}", aException.ErrorType, aException.ErrorCode, aException.StatusCode, FB.IsLoggedIn);
			DebugLog.LogError("AmazonServiceException: " + exceptionString);
			// Matching uses Contains, so any error code holding that text counts. With a Facebook
			// session, or in the editor, the login reopens as not user-initiated; otherwise a
			// logout and restart are forced.
			if (!string.IsNullOrEmpty(aException.ErrorCode) && aException.ErrorCode.Contains("NotAuthorizedException"))
			{
				if (FB.IsLoggedIn || Application.isEditor)
				{
					ShowFBNativeLogin(false, successCallback);
				}
				else
				{
					ForceFacebookLogout();
				}
			}
			else if (baseException.InnerException != null &&
				 	baseException.InnerException is System.Net.WebException)
			{
				DebugLog.LogError("AmazonServiceException WebException: " + baseException.Message);
				Events.Instance.Raise(new TransactionErrorEvent("HandleCredentialsException WebException"));
			}
			else
			{
				RaiseCognitoAuthErrorEvent(baseException.Message);
				Events.Instance.Raise(new TransactionErrorEvent("HandleCredentialsException Unhandled"));
			}
		}
		else if (baseException is ArgumentNullException)
		{
			DebugLog.LogError("Failed to refresh cognito credentials due to argument null, which usually means network not reachable");
			Events.Instance.Raise(new TransactionErrorEvent("HandleCredentialsException ArgumentNullException"));
		}
		else
		{
			DebugLog.LogError("Unhandled credentials exception: " + baseException.Message);
			RaiseCognitoAuthErrorEvent(baseException.Message);
			Events.Instance.Raise(new TransactionErrorEvent("HandleCredentialsException Unhandled"));
		}
	}

	private void HandleIdentityChanged(object sender, EventArgs e)
	{
		// Event args of another type, or a missing new id, leave the stored identity untouched.
		CognitoAWSCredentials.IdentityChangedArgs identityChangedEvent = e as CognitoAWSCredentials.IdentityChangedArgs;

		// 1. ignore frivolous identity changed events
		if (identityChangedEvent == null || string.IsNullOrEmpty(identityChangedEvent.NewIdentityId))
		{
			return;
		}
		_identity = identityChangedEvent.NewIdentityId;

		// When we first change accounts, there is no old id ...
		// Also: since the identity id has not really changed, skip the restart process
		if (string.IsNullOrEmpty(identityChangedEvent.OldIdentityId))
		{
			return;
		}

		// 2. everything else should restart the application
		_deferredEventProcessor.QueueEvent(() => 
		{
			CymetecPlatform.Instance.SetProfileUserId(IdentityId);
			IsFacebookLoggedIn = false;
			Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.IdentityChanged });
			PlayerKeyValue.Reset();
			SingletonGameObject<GameManager>.Instance.RestartApplication();
		});
	}

	/// <summary>
	/// FBInitCallback adds this listener. Only FBLoginRequested events start a login, and they are
	/// marked as user-initiated.
	/// </summary>
	private void HandleFBLoginRequest(AuthEvent evt)
	{
		if (evt.EventType == AuthEvent.Type.FBLoginRequested)
		{
			ShowFBNativeLogin(true);
		}
	}

	/// <summary>
	/// Replaces any processing popup with a fresh one, watches for the app closing while the native
	/// dialog is open, and sets WaitingForFacebookNative before opening the dialog. The close
	/// listener is removed when the login result arrives, or by HandleAppCloseDuringFacebookLogin
	/// on Close.
	/// </summary>
	private void ShowFBNativeLogin(bool userInitiated, System.Action onSuccessCallback = null)
	{
		SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
		ProcessingPopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<ProcessingPopupController>();
		popup.Init();

		Events.Instance.AddListener<AppEvent>(HandleAppCloseDuringFacebookLogin);

		WaitingForFacebookNative = true;
		FB.LogInWithReadPermissions(readOnlyFBPermissions, (result) =>
		{
			Events.Instance.RemoveListener<AppEvent>(HandleAppCloseDuringFacebookLogin);
			FBLoginCallback(result, userInitiated, onSuccessCallback);
		});
	}

	private void HandleAppCloseDuringFacebookLogin(AppEvent evt)
	{
		// Only a Close event closes the popup and removes this listener; other app events leave it
		// in place.
		if (evt.EventType == AppEvent.Type.Close)
		{
			SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
			Events.Instance.RemoveListener<AppEvent>(HandleAppCloseDuringFacebookLogin);
		}
	}

	private void FBLoginCallback(ILoginResult result, bool userInitiated, System.Action onSuccessCallback = null)
	{
		// On cancel or error the processing popup is closed. An automatic login then forces a
		// logout, a user-initiated error shows an error popup and raises a transaction error, and
		// a user cancel does nothing more.
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
		{
			SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
			if (!result.Cancelled)
			{
				DebugLog.LogError("FB login error: " + result.Error);
			}

			// FB login automatically? We just need them to know they are not logged in
			if (!userInitiated)
			{
				DebugLog.LogError("Logging user out due to FB Login Callback cancel[ " + result.Cancelled + "] or failure : " + result.Error);
				ForceFacebookLogout();
			}
			else if (result.Cancelled == false)
			{
				ErrorPopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>();
				popup.Init(ScriptLocalization.Get("Facebook_Login_Error"), ScriptLocalization.Get("Okay"));
				Events.Instance.Raise(new TransactionErrorEvent("Facebook API Login"));
			}

			return;
		}

		SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();

		ProcessingPopupController popup2 = SingletonGameObject<UIManager>.Instance.OpenPopup<ProcessingPopupController>();
		popup2.Init();

		// Only a user-initiated login over existing local progress fetches the account's server
		// progress first. Every other successful login finishes directly.
		if (userInitiated && SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerMadeAnyProgress())
		{
			SingletonGameObject<PlayerTransactionManager>.Instance.FetchPlayerProgress(AccessToken.CurrentAccessToken.UserId, 
				(TransactionResult transactionResult) => OnPlayerProgressFetched(transactionResult, onSuccessCallback));
		}
		else
		{
			FinishFacebookLogin(onSuccessCallback);
		}
	}

	private void OnPlayerProgressFetched(TransactionResult transactionResult, System.Action onSuccessCallback)
	{
		// A failed fetch logs out of Facebook and closes the popup without finishing the login.
		if (!transactionResult.Successful)
		{
			DebugLog.LogError("Could not fetch player progress for account id: " + AccessToken.CurrentAccessToken.UserId);
			FB.LogOut();//only place without second confirmation popup - user cannot get to this flow without confirming their intent to wipe
			SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
			return;
		}

		// Status 204 means the account has no stored progress, so the login finishes at once.
		// Otherwise the player is shown the account's highest level and inventory and must
		// confirm; declining logs out of Facebook.
		if (transactionResult.StatusCode == 204)//No progress exists
		{
			FinishFacebookLogin(onSuccessCallback);
		}
		else
		{
			// This object only gives DeserializeAnonymousType the shape to read the response into:
			// an inventory dictionary and a highestLevel string.
			var exampleProgress = new { inventory = new Dictionary<string, int>(), highestLevel = string.Empty };
			var anonymous = JsonConvert.DeserializeAnonymousType(transactionResult.Data, exampleProgress);

			int highestLevel = 0;
			// A missing or non-numeric highestLevel leaves 0; for example, "12" gives 12.
			int.TryParse(anonymous.highestLevel, out highestLevel);

			OverwritePlayerProgressController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<OverwritePlayerProgressController>();
			popup.Init(highestLevel, anonymous.inventory, (bool confirm) =>
			{
				if (confirm)
				{
					FinishFacebookLogin(onSuccessCallback);
				}
				else
				{
					FB.LogOut();
					SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
				}
			});
		}
	}

	private void FinishFacebookLogin(System.Action onSuccessCallback)
	{
		// Depending on how we decide to wire up facebook login, we may want to reset all state
		// here and raise an identity changed event to restart the game
		cognitoProvider.AddLogin("graph.facebook.com", AccessToken.CurrentAccessToken.TokenString);
		// Once credentials arrive, Facebook data is requested and then the caller's callback runs.
		// A credentials failure here goes through HandleCredentialsException again.
		GetCognitoCredentialsAsync(delegate (ImmutableCredentials credentials) 
		{
			RequestFacebookData();
			if (onSuccessCallback != null)
			{
				onSuccessCallback();
			}
		});
	}

	private void RequestFacebookData()
	{
		// Without a Facebook session only the analytics property is set to false. With one, the
		// Facebook id goes to the platform profile and a single Graph request fetches profile
		// fields and friends for HandleFBAPIResponse.
		if (!FB.IsLoggedIn)
		{
			AnalyticsService.Instance.SetDeviceProperty("facebook_connected", false);
			return;
		}

		CymetecPlatform.Instance.SetProfileFacebookId(AccessToken.CurrentAccessToken.UserId);
		FB.API("/me?fields=about,first_name,last_name,birthday,gender,email,picture.width(100).height(100),friends.fields(name,id,picture.width(100).height(100))", HttpMethod.GET, HandleFBAPIResponse);
	}

	private void HandleFBAPIResponse(IGraphResult result)
	{
		// A failed request forces a logout and restart.
		if (result.ResultDictionary == null || result.Error != null)
		{
			DebugLog.LogError("FB get me/ FAILED!!!");
			ForceFacebookLogout();
			// We should raise a popup about facebook info/friends not available -- cancel login process
			return;
		}

		AnalyticsService.Instance.SetDeviceProperty("facebook_connected", true);
		// Friends are added before the name and id check, so they are kept even when that check
		// fails.
		SingletonGameObject<SocialManager>.Instance.AddFriends(FacebookUtils.DeserializeJSONFriends(result.RawResult, FacebookUtils.FRIENDS_WITH_APP));

		var dictionary = result.ResultDictionary;

		// Verify first, last and id -- we will factor birthday
		if (dictionary.ContainsKey("first_name") == false ||
			dictionary.ContainsKey("last_name") == false ||
			dictionary.ContainsKey("id") == false)
		{
			DebugLog.LogError("HandleFBAPIResponse requires a minumum of first_name, last_name, and id but one or more of these fields are missing!");
			return;
		}

		string firstName = dictionary["first_name"].ToString();
		string lastName = dictionary["last_name"].ToString();
		string id = dictionary["id"].ToString();
		string nameToStore = string.Format("{0} {1}", firstName, lastName);
		SingletonGameObject<SocialManager>.Instance.PlayerName = nameToStore;
		SingletonGameObject<SocialManager>.Instance.FacebookId = id;
		// The name and id are stored and sent to the player service before the optional fields are
		// read.
		SendFacebookData();

		// Any failure while reading the optional fields, such as a malformed birthday, is logged
		// and skips only the platform connect tracking.
		try
		{
			string emailAddress = string.Empty;
			string gender = string.Empty;
			int birthYear = 0;
			int birthMonth = 0;
			int birthDate = 0;

			if (dictionary.ContainsKey("birthday"))
			{
				// Parts are split by '/' in month/day/year order: "12/24/1989" gives month 12, day
				// 24 and year 1989. Fewer than three parts throws into the catch below.
				string[] birthday = dictionary["birthday"].ToString().Split('/'); //example => 12/24/1989
				birthYear = int.Parse(birthday[2]);
				birthMonth = int.Parse(birthday[0]);
				birthDate = int.Parse(birthday[1]);
			}

			Utilities.TryGetValue(dictionary, "email", out emailAddress);
			Utilities.TryGetValue(dictionary, "gender", out gender);
			CymetecPlatformEnums.Gender convertedGender = CymetecPlatformEnums.Gender.Unknown;

			// Any value other than exactly "male" or "female", including a missing one, maps to
			// Unknown.
			switch (gender)
			{
				case "male":
					convertedGender = CymetecPlatformEnums.Gender.Male;
					break;
				case "female":
					convertedGender = CymetecPlatformEnums.Gender.Female;
					break;
				default:
					convertedGender = CymetecPlatformEnums.Gender.Unknown;
					break;
			}
			
			CymetecPlatform.Instance.TrackConnect("Facebook", firstName, lastName, convertedGender,
	                                          birthYear, birthMonth, birthDate, id, emailAddress);
		}
		catch (Exception e)
		{
			DebugLog.LogError("Exception tracking facebook data connection: " + e.Message);
		}
	}

	private void SendFacebookData()
	{
		// Sending needs both a stored identity and a Facebook id.
		if (!Authenticated || string.IsNullOrEmpty(SingletonGameObject<SocialManager>.Instance.FacebookId))
		{
			DebugLog.LogError("Not authenticated, or no FacebookId in SendFacebookData [" + Authenticated + "] : " + SingletonGameObject<SocialManager>.Instance.FacebookId);
			return;
		}

		List<string> friendList = new List<string>();
		foreach (Dictionary<string, object> friend in SingletonGameObject<SocialManager>.Instance.Friends)
		{
			// Only each friend's id is sent, in the order SocialManager holds them.
			friendList.Add(friend["id"].ToString());
		}

		string playerName = SingletonGameObject<SocialManager>.Instance.PlayerName;
		string facebookId = SingletonGameObject<SocialManager>.Instance.FacebookId;

		SingletonGameObject<PlayerTransactionManager>.Instance.SendFacebookData(playerName, facebookId, friendList, delegate (TransactionResult result)
		{
			// Only a successful send closes the processing popup, sets the Facebook flag and
			// raises FBLoginRequestComplete. A failure raises a transaction error instead.
			if (result.Successful) 
			{
				SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();

				IsFacebookLoggedIn = true;
				Events.Instance.Raise(new AuthEvent() { EventType = AuthEvent.Type.FBLoginRequestComplete });
			}
			else
			{
				DebugLog.LogError("Submitting FB Data to player service failed: " + result.ToString());
				Events.Instance.Raise(new TransactionErrorEvent("SendFacebookData"));
			}
		});
	}

	/// <summary>
	/// Shows a processing popup and clears every credential, then removes the Facebook id from the
	/// profile, analytics and social data. It then requests a new identity and restarts the
	/// application when the request returns, whatever the result.
	/// </summary>
	public void ForceFacebookLogout()
	{
		SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<ProcessingPopupController>();
		ProcessingPopupController popup = SingletonGameObject<UIManager>.Instance.OpenPopup<ProcessingPopupController>();
		popup.Init();

		ClearCredentials();
        CymetecPlatform.Instance.RemoveProfileFacebookId();
		AnalyticsService.Instance.SetDeviceProperty("facebook_connected", false);
		SingletonGameObject<SocialManager>.Instance.OnFacebookLogout();

        // We need a new identity to properly bust our cache - shake things up
        cognitoProvider.GetIdentityIdAsync((result) => 
        {
            // Restart the application at this point
			SingletonGameObject<GameManager>.Instance.RestartApplication();
        });
    }
}
