/*
 * Manages the player's social features on top of the Facebook SDK and Unity's Social API: platform
 * sign-in and achievements, sending and receiving Facebook app requests for lives and guild
 * invitations, friend picture loading, and fetching the social graph from the game's transaction
 * server. It subscribes to game events when constructed. As a result, a completed mail fetch pulls
 * pending app requests, and guild changes or finished authentication refresh the social graph.
 * Outgoing requests carry a JSON FacebookPayload built by BuildPayload. Incoming ones are parsed
 * back into that type, filtered, and kept in Requests for ConsumeRequest to act on. SentRequests
 * timestamps recipients so ExcludedFriends can hide friends already asked within a day.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvtaTix;
using EvtaTix.Social;
using Facebook.Unity;
using BestHTTP;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;
using EvtaTix.Utilities;
using EvtaTix.LocalDataCache;
using I2.Loc;

public class SocialManager : SingletonGameObject<SocialManager>
{
    #region Members
    public string PlayerName { get; set; }

    public string FacebookId { get; set; }

    /// <summary>
    /// Each element is expected to be a Dictionary&lt;string, object&gt; with an "id" entry;
    /// AddFriends, GetFriendTexture and the lookups below cast items to that shape.
    /// </summary>
    public List<object> Friends { get; set; }
    /// <summary>
    /// Pending incoming app requests as Graph API dictionaries, each added with its parsed
    /// FacebookPayload stored under FB_PAYLOAD_KEY.
    /// </summary>
    public List<object> Requests { get; set; }
    /// <summary>
    /// Cache of downloaded friend pictures keyed by Facebook id, filled by GetFriendTexture so each
    /// picture is fetched once.
    /// </summary>
    public Dictionary<string, Texture2D> FriendIcons { get; set; }

    /// <summary>
    /// Recipient id to the server time a request was last sent to them; read by ExcludedFriends and
    /// written back to PlayerPersistenceManager on every change.
    /// </summary>
    public Dictionary<string, System.DateTime> SentRequests { get; set; }

    /// <summary>
    /// Maps quest ids to platform achievement ids for ReportPlatformAchievement.
    /// </summary>
    public Dictionary<string, string> GooglePlayAchievementKeys { get; set; }

    public List<SocialGraphData> SocialGraph { get; set; }

    public int ShowFacebookIncentiveAtLevel { get; set; }
    #endregion

    #region Unity Methods
    /// <summary>
    /// Listeners are registered in the constructor, so events raised before Start already reach
    /// this object; the collections start empty rather than null so Count and Find calls work
    /// before any Facebook data arrives.
    /// </summary>
    public SocialManager()
    {
        Events.Instance.AddListener<MailEvent>(OnMailEvent);
        Events.Instance.AddListener<GuildSetEvent>(OnGuildSetEvent);
        Events.Instance.AddListener<GuildUnsetEvent>(OnGuildUnsetEvent);
        Events.Instance.AddListener<AuthEvent>(OnAuthEvent);
        Events.Instance.AddListener<QuestClaimedEvent>(OnQuestClaimedEvent);

        Friends = new List<object>();
        Requests = new List<object>();
        FriendIcons = new Dictionary<string, Texture2D>();
    }

    void Start()
    {
        // Restores sent-request timestamps from persistence, or starts an empty map when none were
        // saved.
        SentRequests = SingletonGameObject<PlayerPersistenceManager>.Instance.SentRequests ?? new Dictionary<string, DateTime>();
    }
    #endregion

    #region Init
    public void Init()
    {
    }
    #endregion

    #region Authentication
    public void AuthenticateLocalUser()
    {
        // A failed sign-in sets SocialAutoSignInDisabled so code reading that flag can skip
        // automatic sign-in later; a success clears it. The result is broadcast either way.
        Social.localUser.Authenticate((bool success) =>
        {
            if(success)
            {
                PlayerKeyValue.SetBoolValue(PlayerKeyValue.Key.SocialAutoSignInDisabled, false);
            }
            else
            {
                PlayerKeyValue.SetBoolValue(PlayerKeyValue.Key.SocialAutoSignInDisabled, true);
            }

            Events.Instance.Raise(new SocialAuthUpdatedEvent(success));
        });
    }
    #endregion

    #region Leaderboard
    public void ReportPlatformLeaderboard(int levelId)
    {
        if(SingletonGameObject<GameManager>.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.STORE_LEADERBOARDS))
        {
            return;
        }

        RegionData regionData;
        LevelMarkerData levelMarkerData;
        SingletonGameObject<GameManager>.Instance.RegionDataManager.GetRegionAndMarkerDataForLevelId(levelId, out regionData, out levelMarkerData);
    }
    #endregion

    #region Achievements
    public void ReportPlatformAchievement(string questId)
    {
        if(SingletonGameObject<GameManager>.Instance.FeatureGates.IsFeatureDisabled(FeatureGates.FeatureType.STORE_ACHIEVEMENTS))
        {
            return;
        }

        var achievementKey = string.Empty;
        // When the map is null or has no entry for the quest, nothing is reported and
        // achievementKey stays empty.
        if (GooglePlayAchievementKeys != null && GooglePlayAchievementKeys.TryGetValue(questId, out achievementKey))
        {
            // Progress 100 is reported, which in Unity's Social API marks the achievement as fully
            // completed; the outcome is ignored.
            Social.ReportProgress(achievementKey, 100.0f, (bool success) =>
            {
            });
        }
    }
    #endregion

    #region Friends
    #region Friends: Actions
    /// <summary>
    /// Drops all Facebook-derived state. SentRequests is left as it is, so the one-day exclusion of
    /// recipients carries over to the next login.
    /// </summary>
    public void OnFacebookLogout()
    {
        PlayerName = string.Empty;
        FacebookId = string.Empty;
        Friends = new List<object>();
        Requests = new List<object>();
        FriendIcons = new Dictionary<string, Texture2D>();
        SocialGraph = null;
    }

    public void InviteFriends()
    {
        // The first delegate runs when the internet is reachable and the second otherwise, so the
        // offline popup can appear even when invites are gated off.
        SingletonGameObject<EvtaTix.TransactionServer.GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            if (!SingletonGameObject<GameManager>.Instance.FeatureGates.EnableInviteFacebookFriends)
            {
                return;
            }

            string inviteMsg = ScriptLocalization.Get("FB_Invite_Message");
            string inviteTitle = ScriptLocalization.Get("FB_Invite_Title");
            var message = inviteMsg;
            // This list is passed in the filters position of FB.AppRequest, so it limits the
            // picker to friends who do not use the app instead of excluding ids.
            var exclude_ids = new List<object> { "app_non_users" };

            FB.AppRequest(
                message,
                null,
                exclude_ids,
                null,
                null,
                BuildPayload(RequestType.Invite),
                inviteTitle,
                FBInviteCallback);

            // Metrics are tracked as soon as the dialog is opened, not from the callback, so they
            // count dialogs shown rather than invites sent.
            Dictionary<string, object> commonMetrics = AnalyticsManager.BuildCommonMetricsDictionary();
            commonMetrics["count_of_all_fb_friends"] = Friends.Count;
            commonMetrics["incentivized"] = true;

            Cymetec.CymetecPlatform.Instance.TrackViral("facebook_app_non_users", commonMetrics);
        },
        () =>
        {
            UIManager.Instance.OpenPopup<OfflineNoticePopupController>()
                .Init(ScriptLocalization.Get("Okay"), null);
        });
    }

    public void SendLives()
    {
        UIManager.Instance
            .OpenPopup<MFSController>()
            .Init(RequestType.Send);
    }

    /// <summary>
    /// Opens the Facebook send dialog for the given recipients. The object id passed to the SDK is
    /// also stored in the payload as OgId. FBAppRequestCallback then timestamps the recipients who
    /// were actually sent a request.
    /// </summary>
    public void SendLife(List<string> recipients)
    {
        string message = ScriptLocalization.Get("FB_Send_Life_Message");
        FB.AppRequest(
            message,
            Facebook.Unity.OGActionType.SEND,
            "1573060826334350",
            recipients,
            BuildPayload(RequestType.Send, "1573060826334350"),
            String.Empty,
            FBAppRequestCallback);

        Dictionary<string, object> commonMetrics = AnalyticsManager.BuildCommonMetricsDictionary();
        commonMetrics["count_of_all_fb_friends"] = Friends.Count;
        commonMetrics["incentivized"] = false;
        commonMetrics["count"] = recipients.Count;
        Cymetec.CymetecPlatform.Instance.TrackViral("facebook_send_life", commonMetrics);
    }

    public void RequestLives()
    {
        UIManager.Instance
            .OpenPopup<MFSController>()
            .Init(RequestType.Ask);
    }

    /// <summary>
    /// Same flow as SendLife but with the ReplySend template. ConsumeRequest ignores incoming
    /// ReplySend requests, so the exchange of lives ends here.
    /// </summary>
    public void ReplySend(List<string> recipients)
    {
        string message = ScriptLocalization.Get("FB_Reply_Send_Life_Message");
        FB.AppRequest(
            message,
            Facebook.Unity.OGActionType.SEND,
            "1573060826334350",
            recipients,
            BuildPayload(RequestType.ReplySend, "1573060826334350"),
            String.Empty,
            FBAppRequestCallback);

        Dictionary<string, object> commonMetrics = AnalyticsManager.BuildCommonMetricsDictionary();
        commonMetrics["count_of_all_fb_friends"] = Friends.Count;
        commonMetrics["incentivized"] = false;
        commonMetrics["count"] = recipients.Count;
        Cymetec.CymetecPlatform.Instance.TrackViral("facebook_reply_life", commonMetrics);
    }

    /// <summary>
    /// Dialog choice by type: Send and Ask use the lives object id and the send or ask-for action,
    /// while GuildInvite adds the current guild's id and name to the payload. For any other type no
    /// dialog opens, yet the metrics below are still tracked.
    /// </summary>
    public void SendRequests(List<string> recipients, RequestType type)
    {
        if (type == RequestType.Send)
        {
            string message = ScriptLocalization.Get("FB_Send_Life_Message");
            FB.AppRequest(
                message,
                Facebook.Unity.OGActionType.SEND,
                "1573060826334350",
                recipients,
                BuildPayload(RequestType.Send, "1573060826334350"),
                String.Empty,
                FBAppRequestCallback);
        }
        else if (type == RequestType.Ask)
        {
            string message = ScriptLocalization.Get("FB_Ask_Life_Message");
            FB.AppRequest(
                message,
                Facebook.Unity.OGActionType.ASKFOR,
                "1573060826334350",
                recipients,
                BuildPayload(RequestType.Ask, "1573060826334350"),
                String.Empty,
                FBAppRequestCallback);
        }
        else if (type == RequestType.GuildInvite)
        {
            string message = ScriptLocalization.Get("FB_Invite_Club_Message");
            // Guild invites complete through FBInviteCallback, so their recipients are not
            // recorded in SentRequests and are not filtered by ExcludedFriends.
            FB.AppRequest(
                message,
                Facebook.Unity.OGActionType.SEND,
                "177934135950145",
                recipients,
                BuildPayload(
                    RequestType.GuildInvite,
                    "177934135950145",
                    SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild.Guild.ID,
                    SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild.Guild.Name),
                String.Empty,
                FBInviteCallback);
        }

        Dictionary<string, object> commonMetrics = AnalyticsManager.BuildCommonMetricsDictionary();
        commonMetrics["count_of_all_fb_friends"] = Friends.Count;
        commonMetrics["incentivized"] = false;
        commonMetrics["count"] = recipients.Count;
        // The event name includes the lower-cased enum name, e.g. RequestType.Ask gives
        // "facebook_request_ask".
        Cymetec.CymetecPlatform.Instance.TrackViral("facebook_request_" + type.ToString().ToLower(), commonMetrics);
    }

    /// <summary>
    /// Key under which FBFetchRequestsCallback stores the parsed payload inside each request
    /// dictionary.
    /// </summary>
    public const string FB_PAYLOAD_KEY = "payload";

    public void FetchRequests()
    {
        // Pulls the player's pending app requests; FBFetchRequestsCallback filters them into
        // Requests.
        FB.API(
            "/me/apprequests",
            HttpMethod.GET,
            FBFetchRequestsCallback);
    }

    /// <summary>
    /// Parameter keys written by BuildPayload and read back when incoming requests and mail are
    /// matched.
    /// </summary>
    public const string FB_ID_KEY = "FbId";
    public const string OG_ID_KEY = "OgId";
    public const string GUILD_ID_KEY = "GId";
    public const string GUILD_NAME_KEY = "GName";

    public void ConsumeRequest(List<string> senderIds, string fbRequestType, string ogId, string fbData)
    {
        // The type string is the enum name written into the payload's TemplateId, so renaming a
        // RequestType member makes requests sent with the old name fail here; Enum.Parse throws on
        // an unknown name.
        switch ((RequestType)Enum.Parse(typeof(RequestType), fbRequestType))
        {
            case RequestType.Ask:
                // An incoming ask is answered by sending a life to the senders, and an incoming
                // gift by a ReplySend thank-you.
                SendLife(senderIds);
                break;
            case RequestType.Send:
                ReplySend(senderIds);
                break;
            case RequestType.ReplySend:
                break;
            case RequestType.GuildInvite:
                // For guild invites the raw request data is handed on to GuildManager.JoinGuild.
                SingletonGameObject<GameManager>.Instance.GuildManager.JoinGuild(fbData);
                break;
        }
    }

    /// <summary>
    /// Returns the ids that were sent a request less than 86400 seconds (24 hours) ago and prunes
    /// older entries. Example: a request sent at 10:00 keeps that friend excluded until 10:00 the
    /// next day; from that exact moment expireTime is no longer greater, and the entry is removed.
    /// </summary>
    public List<string> ExcludedFriends()
    {
        List<string> excludes = new List<string>();

        DateTime currentTime = SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime;
        // Iterates over a copy of the keys because removing from a Dictionary while enumerating it
        // throws InvalidOperationException.
        List<string> keys = new List<string>(SentRequests.Keys);
        foreach(string id in keys)
        {
            var expireTime = SentRequests[id].AddSeconds(86400);
            if (expireTime > currentTime)
            {
                excludes.Add(id);
            }
            else
            {
                SentRequests.Remove(id);
                SingletonGameObject<PlayerPersistenceManager>.Instance.SentRequests = SentRequests;
            }
        }

        return excludes;
    }
    #endregion

    #region SocialGraph

    public void FetchSocialGraph()
    {
        // Skipped entirely while the player is not logged in to Facebook, so SocialGraph keeps its
        // previous value.
        if (!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
        {
            return;
        }

        SingletonGameObject<EvtaTix.TransactionServer.PlayerTransactionManager>.Instance.FetchSocialGraph((result) => { OnSocialGraphTransactionFinished(result); });
    }

    public void OnSocialGraphTransactionFinished(EvtaTix.TransactionServer.TransactionResult result)
    {
        // On failure the previous SocialGraph is kept and an error event is raised; on success the
        // list is replaced wholesale and listeners get the new data.
        if (!result.Successful)
        {
            var errMsg = "Error fetching social graph data: " + result.StatusCode + " - " + result.Data;
            DebugLog.LogError(errMsg);
            Events.Instance.Raise(new TransactionErrorEvent(errMsg));
        }
        else
        {
            SocialGraph = JsonConvert.DeserializeObject<List<SocialGraphData>>(result.Data);
            Events.Instance.Raise(new SocialGraphUpdateEvent() { GraphData = SocialGraph });
        }
    }

    #endregion
    #endregion

    #region EventHandlers
    void OnMailEvent(MailEvent msg)
    {
        // Only a completed mail fetch, and only with a Facebook login, triggers pulling app
        // requests.
        if (msg.EventType != MailEvent.Type.Fetched)
        {
            return;
        }

        if (!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
        {
            return;
        }

        FetchRequests();
    }

    void OnQuestClaimedEvent(QuestClaimedEvent msg)
    {
        ReportPlatformAchievement(msg.QuestID);
    }
    #endregion

    #region Utility Methods
    void PopulateGooglePlayAchievementKeys()
    {
    }

    /// <summary>
    /// Produces the JSON attached to an app request. Example: BuildPayload(RequestType.Send, "X")
    /// gives {"TemplateId":"Send","Parameters":{"FbId":&lt;FacebookId&gt;,"OgId":"X"}}; null
    /// optional arguments are left out of Parameters, not written as null.
    /// </summary>
    string BuildPayload(RequestType type, string ogId = null, string guildId = null, string guildName = null)
    {
        var payload = new FacebookPayload
        {
            TemplateId = Enum.GetName(typeof(RequestType), type),
            Parameters = new Dictionary<string, string>
            {
                { FB_ID_KEY, FacebookId }
            }
        };

        if (ogId != null)
        {
            payload.Parameters.Add(OG_ID_KEY, ogId);
        }

        if (guildId != null)
        {
            payload.Parameters.Add(GUILD_ID_KEY, guildId);
        }

        if (guildName != null)
        {
            payload.Parameters.Add(GUILD_NAME_KEY, guildName);
        }

        return JsonConvert.SerializeObject(payload);
    }

    /// <summary>
    /// Deletes the request on Facebook and drops it from Requests only when the Graph call reports
    /// no error; a request not in Requests leaves the list unchanged because Find returns null.
    /// </summary>
    public void DeleteRequest(string requestID)
    {
        FB.API("/" + requestID, HttpMethod.DELETE,
            (IGraphResult result) =>
            {
                if (string.IsNullOrEmpty(result.Error))
                {
                    Requests.Remove(Requests.Find(item => ((Dictionary<string, object>)item)["id"].ToString() ==
                    requestID));
                }
            });
    }

    #endregion

    #region Facebook Callbacks
    void FBFetchRequestsCallback(IResult result)
    {
        // A request already in Requests, matched by id, is skipped, so repeated fetches do not add
        // duplicates. Every rejected request is also deleted on Facebook so it is not fetched
        // again.
        var requests = FacebookUtils.DeseralizeRequests(result.RawResult);

        foreach (Dictionary<string, object> request in requests)
        {
            // make sure we are not already aware of this request
            if (Requests.Find(item => ((Dictionary<string, object>)item)["id"].ToString() == request["id"].ToString()) == null)
            {
                // we need data to be able to act on a request, if we don't have data, we can't continue
                if (!request.ContainsKey("data"))
                {
                    DeleteRequest(request["id"].ToString());
                    continue;
                }

                // there may be several reasons you could receive a FB request in the list that you are not prepared to deal with yet
                // some examples:
                // - you receive a Suyu send request from someone that has not installed the game
                // - you receive a generic game invitation request from Poker
                // - some coding error causes the data to not be parsed correctly
                // delete the request so it doesn't stay in the process pipeline forever
                FacebookPayload data;
                try
                {
                    data = JsonConvert.DeserializeObject<FacebookPayload>(request["data"].ToString());
                }
                catch(JsonReaderException ex)
                {
                    DebugLog.LogError(ex.Message);
                    DeleteRequest(request["id"].ToString());
                    continue;
                }

                // Invite requests only bring users into the app and carry nothing to act on, so
                // they are discarded.
                if (data.TemplateId == Enum.GetName(typeof(RequestType), RequestType.Invite))
                {
                    DeleteRequest(request["id"].ToString());
                    continue;
                }

                // Membership invitations for guilds we are not in or gulids that we are already in are rejected
                if (data.TemplateId == Enum.GetName(typeof(RequestType), RequestType.GuildInvite))
                {
                    // Check to see if we already are in a guild or if guilds are unavailable to this player
                    if (SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild != null ||
                        !SingletonGameObject<GameManager>.Instance.GuildManager.CanPlayerParticipateInGuilds)
                    {
                        DeleteRequest(request["id"].ToString());
                        continue;
                    }

                    // Check to see if we already have a membership invitation for the same gulid
                    string reqGuildId;
                    string reqSenderId;
                    // A guild invite without both a guild id and a sender id is deleted, since it
                    // cannot be matched or joined.
                    if (data.Parameters.TryGetValue(GUILD_ID_KEY, out reqGuildId) &&
                        data.Parameters.TryGetValue(FB_ID_KEY, out reqSenderId))
                    {
                        bool alreadyExists = false;
                        // An invite whose template, guild id and sender id all match a mail item
                        // is deleted as already delivered through mail.
                        foreach (var mail in SingletonGameObject<GameManager>.Instance.MailManager.Mail)
                        {
                            string guildId;
                            string senderId;
                            if (mail.BodyTemplate.TemplateId != data.TemplateId ||
                                !mail.BodyTemplate.Parameters.TryGetValue(GUILD_ID_KEY, out guildId) ||
                                !mail.BodyTemplate.Parameters.TryGetValue(FB_ID_KEY, out senderId))
                            {
                                continue;
                            }

                            if (guildId != reqGuildId)
                            {
                                continue;
                            }

                            if (senderId != reqSenderId)
                            {
                                continue;
                            }

                            DeleteRequest(request["id"].ToString());
                            alreadyExists = true;
                            break;
                        }

                        if (alreadyExists)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        DeleteRequest(request["id"].ToString());
                        continue;
                    }

                }

                // Check for no duplicate guild invitations, these can clutter a clients friend request list
                if (data.TemplateId == Enum.GetName(typeof(RequestType), RequestType.GuildInvite))
                {
                    var alreadyExists = false;
                    foreach (var existingRequest in Requests)
                    {
                        // Every entry in Requests was added at the end of this loop with its
                        // payload under FB_PAYLOAD_KEY, so this cast can rely on it.
                        FacebookPayload payload = (FacebookPayload)((Dictionary<string, object>)existingRequest)[FB_PAYLOAD_KEY];

                        if (payload.TemplateId != Enum.GetName(typeof(RequestType), RequestType.GuildInvite))
                        {
                            continue;
                        }

                        if (payload.Parameters[GUILD_ID_KEY] != data.Parameters[GUILD_ID_KEY] ||
                            payload.Parameters[FB_ID_KEY] != data.Parameters[FB_ID_KEY])
                        {
                            continue;
                        }

                        DeleteRequest(request["id"].ToString());
                        alreadyExists = true;
                        break;
                    }

                    if (alreadyExists)
                    {
                        continue;
                    }
                }
                // The parsed payload is kept on the request so later checks and consumers need not
                // parse the JSON again.
                request[FB_PAYLOAD_KEY] = data;
                Requests.Add(request);
            }
        }

        // Raised once per fetch, even when no new request was added.
        Events.Instance.Raise(new SocialEvent { EventType = SocialEvent.Type.ReceivedRequests });
    }

    /// <summary>
    /// Records send time only for a completed request: a missing result, dictionary or recipient
    /// list, an error, or a "cancelled" entry all return without touching SentRequests.
    /// </summary>
    void FBAppRequestCallback(IAppRequestResult result)
    {
        if (result == null)
            return;
        if (result.ResultDictionary == null)
            return;
        if (result.To == null)
            return;
        if (result.Error != null)
            return;

        object value = 0;

        if (result.ResultDictionary.TryGetValue("cancelled", out value))
        {
            return;
        }
        else if (result.ResultDictionary.TryGetValue("request", out value))
        {
            DateTime atTime = SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime;

            foreach (var id in result.To)
            {
                // Every recipient gets the same server timestamp, which starts their 24-hour
                // exclusion in ExcludedFriends.
                SentRequests[id] = atTime;
                SingletonGameObject<PlayerPersistenceManager>.Instance.SentRequests = SentRequests;
            }
        }
    }

    void FBInviteCallback(IAppRequestResult result)
    {
        if (result == null)
            return;
    }

    /// <summary>
    /// Merges by "id", so friends already present are kept and duplicates within the batch are
    /// added once.
    /// </summary>
    public void AddFriends(List<object> friends)
    {
        foreach (Dictionary<string, object> friend in friends)
        {
            if (Friends.Find(item => ((Dictionary<string, object>)item)["id"].ToString() == friend["id"].ToString()) == null)
            {
                Friends.Add(friend);
            }
        }
    }
    #endregion

    #region LoadPictures
    public delegate void LoadPictureCallback(Texture2D texture);

    /// <summary>
    /// On a failed download the callback is never invoked, so callers waiting for a texture get no
    /// signal.
    /// </summary>
    void LoadPicture(string url, LoadPictureCallback callback)
    {
        var pictureRequest = new HTTPRequest(new Uri(url), (request, response) =>
        {
            // A failed download has no response; it is logged and no texture is handed on.
            if (response == null)
            {
                DebugLog.LogError("Error loading picture: " + url);
                return;
            }
            callback(response.DataAsTexture2D);
        });
        pictureRequest.Send();
    }

    /// <summary>
    /// Two steps: the Graph call returns JSON holding the real picture URL, which is then
    /// downloaded with LoadPicture.
    /// </summary>
    public void LoadPictureAPI(string url, LoadPictureCallback callback)
    {
        FB.API(url, HttpMethod.GET,
            (IGraphResult result) =>
            {
                if (result.Error != null)
                {
                    DebugLog.LogError(result.Error);
                    return;
                }
                var pictureUrl = FacebookUtils.DeserializePictureURLString(result.RawResult);
                LoadPicture(pictureUrl, callback);
            });
    }

    public void LoadPictureURL(string url, LoadPictureCallback callback)
    {
        LoadPicture(url, callback);
    }

    /// <summary>
    /// Three cases: no known URL and not cached means a 100x100 picture lookup through the Graph
    /// API; a known URL not yet cached is downloaded directly; a cached texture is returned at
    /// once. Each download path checks the cache again before adding, because two overlapping calls
    /// for the same friend can both finish and Dictionary.Add would throw on the second.
    /// </summary>
    public void GetFriendTexture(string friendID, LoadPictureCallback callback)
    {
        string url = FacebookUtils.GetFullPictureUrl(Friends, friendID);
        if (url == null && !FriendIcons.ContainsKey(friendID))
        {
            LoadPictureAPI(FacebookUtils.GetPictureURL(friendID, 100, 100, null),
                (Texture2D texture) =>
                {
                    if (!FriendIcons.ContainsKey(friendID))
                    {
                        FriendIcons.Add(friendID, texture);
                    }
                    callback(texture);
                });
        }
        else if (!FriendIcons.ContainsKey(friendID))
        {
            LoadPictureURL(url,
                (Texture2D texture) =>
                {
                    if (!FriendIcons.ContainsKey(friendID))
                    {
                        FriendIcons.Add(friendID, texture);
                    }
                    callback(texture);
                });
        }
        else
        {
            callback(FriendIcons[friendID]);
        }
    }
    #endregion

    #region GuildSocialGraph
    /// <summary>
    /// Guild membership changes alter the player's social graph, so it is fetched again.
    /// </summary>
    private void OnGuildSetEvent(GuildSetEvent msg)
    {
        FetchSocialGraph();
    }

    private void OnGuildUnsetEvent(GuildUnsetEvent msg)
    {
        FetchSocialGraph();
    }
    #endregion

    #region Cognito events
    private void OnAuthEvent(AuthEvent msg)
    {
        // Other auth event types are ignored; only a completed Cognito authentication triggers a
        // fetch.
        if (msg.EventType == AuthEvent.Type.CognitoAuthComplete)
        {
            FetchSocialGraph();
        }
    }
    #endregion
}

#region Social Graph
/// <summary>
/// Shape of each entry in the social graph JSON from the transaction server; public field names are
/// what JsonConvert matches against the JSON keys.
/// </summary>
public class SocialGraphData
{
	public class GuildInfo
	{
		public string GuildId;
		public string GuildMemberRole;
	}

	public class FacebookInfo
	{
		public string PlayerName;
		public string FacebookId;
	}

    public string UserId;
    public string HighestLevel;
	public GuildInfo GuildMembership;
	public FacebookInfo FacebookData;
}

/// <summary>
/// Body of an app request, serialized by BuildPayload and parsed from incoming request data;
/// TemplateId holds a RequestType name and Parameters holds the FbId, OgId, GId and GName entries.
/// </summary>
public class FacebookPayload
{
    public string TemplateId;
    public Dictionary<string, string> Parameters;
}
#endregion
