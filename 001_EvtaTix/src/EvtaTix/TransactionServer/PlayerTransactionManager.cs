using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Utilities;

namespace EvtaTix.TransactionServer
{
	public class PlayerTransactionManager : TransactionManager<PlayerTransactionManager>
	{
        static readonly string SEND_FACEBOOK_DATA_URI = "player/facebookData";
        static readonly string PLAYER_INVENTORY_URI = "player/inventory";
        static readonly string REPORT_LEVEL_SCORE_URI = "player/level";
        static readonly string REPORT_LEVEL_LOSS_URI = "player/level/loss";
        static readonly string REPORT_LEVEL_START_URI = "player/level/start";
        static readonly string PLAYER_LEVEL_PROGRESSION_URI = "player/levels";
        static readonly string MAIL_URI = "mail/messages";
        static readonly string CONSUME_MAIL_URI = "mail/message";
        static readonly string INSERT_FACEBOOK_MAIL_URI = "mail/facebookMessages";
        static readonly string CONSUME_FACEBOOK_LIVES_URI = "mail/facebookLives";
        static readonly string GLOBAL_LEADERBOARD_BASE_URI = "leaderboard/level";
        static readonly string SOCIAL_LEADERBOARD_BASE_URI = "leaderboard/social";
        static readonly string SOCIAL_GRAPH_BASE_URI = "social/player";
        static readonly string PLAYER_PROFILE_URI = "player/data";
        static readonly string FLY_BY_NOTIFICATION_URI = "player/flyByNotification";
        static readonly string GET_QUESTS_URI = "player/quests";
        static readonly string COMPLETE_QUEST_URI = "player/completeQuest";
        static readonly string CLAIM_QUEST_URI = "player/claimQuest";
        static readonly string PROGRESS_URI = "player/progress";
        static readonly string COMPLETE_FTUE_URI = "player/completeFTUE";
        static readonly string START_EXPERIMENT_SESSION_URI = "player/leanplum/startSession";
        static readonly string EXPERIMENT_VARS_URI = "player/leanplum/getVars";
        static readonly string EQUIP_VEHICLE_URI = "player/vehicle";
        static readonly string INIT = "player/init";

        static readonly string ADS_INIT = "ad/init";
        static readonly string ADS_STATUS = "ad/status";
        static readonly string ADS_CAPS = "ad/caps";

        static readonly string IAP_PURCHASE_URI = "iap/";
        static readonly string IAP_BUNDLE_URI = "bundle";

        static readonly string BUNDLE_APPLY_IN_GAME_URI = "bundle/apply";

        static readonly string LIVES_URI = "player/lives";
        static readonly string LIVES_REFILL_URI = "player/lives/refill";

        static readonly string LIFE_LIFTER_URI = "player/lives/purchaseLifeLifter";

        static readonly string DAILY_SPIN_URI = "player/dailySpin";
        static readonly string DAILY_SPIN_STATUS_URI = "player/dailySpin/status";

        static readonly string LADDER_EVENT_URI = "events/ladder";
        static readonly string LADDER_EVENT_LEVEL_URI = "events/ladder/level";
        static readonly string LADDER_EVENT_EVENT_CHECKPOINT_URI = "checkpoint";
        static readonly string LADDER_EVENT_EVENT_WINNERS_URI = "winners";

        static readonly string PROGRESS_EVENT_URI = "events/progress";
        static readonly string PROGRESS_EVENT_PRIZES_URI = "events/progress/prizes";

        static readonly string ENABLE_EXTERNAL_DATA_PARAMETER = "enableExternalData";

        static readonly string CURRENCY_TYPE_PARAMETER = "currencyType";

        protected override string PersistentQueueKey
        { 
            get 
            {
                return "Player_";
            }
        }

        public void StartupProcessPersistentRequestQueue()
        {
            PersistentRequestQueue.Load();
            ProcessNextPersistentRequest();
        }

        public void SendFacebookData(string name, string facebookId, List<string> facebookFriendsIds, Action<TransactionResult> resultCallback)
        {
            if(facebookFriendsIds == null || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(facebookId))
            {
                DebugLog.LogError("Facebook data requires name and id to send");
                return;
            }
            
            if(!AssertAuthenticated())
            {
                return;
            }

            tuple3<string, string[], string> parameters = new tuple3<string, string[], string>(facebookId, facebookFriendsIds.ToArray(), name);
            string url = GAME_SERVER_BASE_URL + SEND_FACEBOOK_DATA_URI;
            string serializedParams = JsonConvert.SerializeObject(parameters);

            ExecuteHTTPPut(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParams);
        }

        public void FetchQuests(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + GET_QUESTS_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void ReportCompletedQuest(string questId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + COMPLETE_QUEST_URI + "/" + questId;

            ExecuteHTTPPost(url, resultCallback, null, null, true);
        }

        public void ReportClaimQuest(string questId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + CLAIM_QUEST_URI + "/" + questId;

            ExecuteHTTPPost(url, resultCallback, null, null, true);
        }

        public void ReportCompletedFTUEStep(string ftueStep, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + COMPLETE_FTUE_URI + "/" + ftueStep;
            
            ExecuteHTTPPut(url, resultCallback, null, null, true);
        }

        public void ReportEquippedVehicle(string vehicle, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + EQUIP_VEHICLE_URI + "/" + vehicle;
            
            ExecuteHTTPPut(url, resultCallback, null, null);
        }

        public void ReportFlyByNotificationEvent(int notificationPriority, string templateId, Dictionary<string, string> parameters, Action<TransactionResult> resultCallback){

            if(!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn){
                return;
            }

            if(!AssertAuthenticated())
            {
                return;
            }

            tuple2<int, tuple2<string, Dictionary<string, string> > > notificationParams = new tuple2<int, tuple2<string, Dictionary<string, string> > >(notificationPriority, new tuple2<string, Dictionary<string, string> >(templateId, parameters));
            string url = GAME_SERVER_BASE_URL + FLY_BY_NOTIFICATION_URI;
            string serializedParams = JsonConvert.SerializeObject(notificationParams);

            ExecuteHTTPPut(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParams);
        }

        public void ConsumeFlyByNotificationEvent(Action<TransactionResult> resultCallback){
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + FLY_BY_NOTIFICATION_URI;

            ExecuteHTTPDelete(url, resultCallback, null, null);
        }

        public void FetchPlayerInventory(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + PLAYER_INVENTORY_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchPlayerScores(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + PLAYER_LEVEL_PROGRESSION_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchPlayerProfile(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + PLAYER_PROFILE_URI;

            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchPlayerProgress(string facebookId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + PROGRESS_URI + "/" + facebookId;

            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void SendLevelFinishedScoreReport(int levelId, int difficultyLevel, string log, int score, bool applyReward, string lifeConsumptionKey, Action<TransactionResult> resultCallback, string levelIdPrefix=null)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + REPORT_LEVEL_SCORE_URI;
            string levelFullId = string.IsNullOrEmpty(levelIdPrefix) ? string.Empty : levelIdPrefix;
            levelFullId += levelId.ToString();
            tuple6<string, int, int, string, bool, string> parameters = new tuple6<string, int, int, string, bool, string>(levelFullId, score, difficultyLevel, log, applyReward, lifeConsumptionKey);
            string serializedParameters = JsonConvert.SerializeObject(parameters);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters, true);
        }

        public void FetchGlobalLeaderboard(int levelId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + GLOBAL_LEADERBOARD_BASE_URI + "/" + levelId.ToString();
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchSocialLeaderboard(int levelId, Action<TransactionResult> resultCallback)
        {
            if(!SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
            {
                return;
            }

            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + SOCIAL_LEADERBOARD_BASE_URI + "/" + levelId.ToString();
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchSocialGraph(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated() || !SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn)
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + SOCIAL_GRAPH_BASE_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchMail(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + MAIL_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void ConsumeMail(string messageId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + CONSUME_MAIL_URI + "/" + messageId;
            
            ExecuteHTTPDelete(url, resultCallback, null, null);
        }

        public void ConsumeMails(List<string> messageIds, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + MAIL_URI;
            string parameters = JsonConvert.SerializeObject(messageIds.ToArray ());
            ExecuteHTTPDelete(url, resultCallback, CreateHeaderDictionaryForJSON(), parameters);
        }

        public void SendFacebookMails(List<object> jsonItems, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + INSERT_FACEBOOK_MAIL_URI;
            string parameters = JsonConvert.SerializeObject(jsonItems);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), parameters);
        }

        public void ConsumeFacebookLivesMails(List<string> messageIds, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + CONSUME_FACEBOOK_LIVES_URI;
            string parameters = JsonConvert.SerializeObject(messageIds.ToArray ());
            ExecuteHTTPDelete(url, resultCallback, CreateHeaderDictionaryForJSON(), parameters);
        }

        public void SendIAPBundleTransaction(PendingPurchase purchase, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }
            string platformKey = string.Empty;
                        
#if UNITY_ANDROID
            platformKey = "google";
#else
            platformKey = "apple";
#endif
            string url = string.Format("{0}{1}{2}/{3}", GAME_SERVER_BASE_URL, IAP_PURCHASE_URI, platformKey, IAP_BUNDLE_URI);

            
            string serializedPurchaseParams = purchase.ToJSON();

            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedPurchaseParams);
        }

        public void SendInGameBundleTransaction(string bundleId, bool oneTimeUse, int maxHardCurrency, bool allowRequestToPersistInBackground, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }
            
            string url = GAME_SERVER_BASE_URL + BUNDLE_APPLY_IN_GAME_URI;
            
            tuple4<string, string, bool, int> bundleParams = new tuple4<string, string, bool, int>(GameDataTransactionManager.BundleType.IN_GAME.ToString(), bundleId, oneTimeUse, maxHardCurrency);
            string serializedBundleParams = JsonConvert.SerializeObject(bundleParams);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedBundleParams, allowRequestToPersistInBackground);
        }

        public void SendBuildableBundleTransaction(string bundleId, bool oneTimeUse, int maxHardCurrency, bool allowRequestToPersistInBackground, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }
            
            string url = GAME_SERVER_BASE_URL + BUNDLE_APPLY_IN_GAME_URI;
            
            tuple4<string, string, bool, int> bundleParams = new tuple4<string, string, bool, int>(GameDataTransactionManager.BundleType.BUILDABLE.ToString(), bundleId, oneTimeUse, maxHardCurrency);
            string serializedBundleParams = JsonConvert.SerializeObject(bundleParams);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedBundleParams, allowRequestToPersistInBackground);
        }
        #region LEANPLUM

        public void ReportStartSession(bool enableExternalData, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + START_EXPERIMENT_SESSION_URI + "?" + ENABLE_EXTERNAL_DATA_PARAMETER + "=" + enableExternalData.ToString().ToLower();
            
            ExecuteHTTPPost(url, resultCallback, null, null);
        }

        public void FetchExperimentVars(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + EXPERIMENT_VARS_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }
        #endregion
        
        #region LIVES
        public void GetPlayerLives(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LIVES_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void ReportLevelStart(string key, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + REPORT_LEVEL_START_URI;
            tuple1<string> parameters = new tuple1<string>(key);
            string serializedParameters = JsonConvert.SerializeObject(parameters);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters, true);
        }

        public void ReportLevelLoss(string key, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + REPORT_LEVEL_LOSS_URI;
            tuple1<string> parameters = new tuple1<string>(key);
            string serializedParameters = JsonConvert.SerializeObject(parameters);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters, true);
        }

        public void RefillPlayerLives(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LIVES_REFILL_URI;
            
            ExecuteHTTPPut(url, resultCallback, null, null);
        }

        public void BuyLifeLifter(int lifeIncreaseCount, Action<TransactionResult> resultCallback)
        {
            string url = GAME_SERVER_BASE_URL + LIFE_LIFTER_URI;
            
            tuple1<int> lifeLifterParams = new tuple1<int>(lifeIncreaseCount);
            string serializedBundleParams = JsonConvert.SerializeObject(lifeLifterParams);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedBundleParams);
        }
        #endregion
        
        #region LADDER_EVENT
        public void FetchCurrentLadderEvent(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LADDER_EVENT_URI;            
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }
        #endregion
        
        #region PROGRESS_EVENT

        public void RefreshProgressEvent(Action<TransactionResult> resultCallback)
        {
            string url = GAME_SERVER_BASE_URL + PROGRESS_EVENT_URI;            
            
            ExecuteHTTPPut(url, resultCallback, null, null);
        }

        public void ReportProgressEventRewardClaim(string eventId, Action<TransactionResult> resultCallback)
        {
            tuple1<string> claimPrizeParameters = new tuple1<string>(eventId);
            string req = JsonConvert.SerializeObject(claimPrizeParameters);
            string url = GAME_SERVER_BASE_URL + PROGRESS_EVENT_PRIZES_URI;
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), req, true);
        }
        #endregion

        #region LADDER_EVENT_LEVEL
        public void ReportLadderEventLevel(string eventId, string levelId, int score, string lifeKey, bool applyReward, bool addToWinners, string replayLog, Action<TransactionResult> resultCallback)
        {
            string url = GAME_SERVER_BASE_URL + LADDER_EVENT_LEVEL_URI;

            tuple7<string, string, string, bool, bool, string, int> parameters = new tuple7<string, string, string, bool, bool, string, int>(eventId, levelId, lifeKey, applyReward, addToWinners, replayLog, score);

            string serializedParameters = JsonConvert.SerializeObject(parameters);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters, true);
        }
        #endregion
        
        #region LADDER_EVENT_CHECKPOINT
        public void FetchLadderEventCheckpoint(string eventId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LADDER_EVENT_URI + "/" + eventId + "/" + LADDER_EVENT_EVENT_CHECKPOINT_URI;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }
        
        public void ResetLadderEventCheckpoint(string eventId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LADDER_EVENT_URI + "/" + eventId + "/" + LADDER_EVENT_EVENT_CHECKPOINT_URI;
            
            ExecuteHTTPDelete(url, resultCallback, null, null);
        }
        #endregion
        
        #region LADDER_EVENT_WINNERS
        public void FetchLadderEventWinners(string eventId, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + LADDER_EVENT_URI + "/" + eventId + "/" + LADDER_EVENT_EVENT_WINNERS_URI;
            ExecuteHTTPGet(url, resultCallback, null, true);
        }
        #endregion

        public void ReportPlayerInit(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + INIT;
            
            ExecuteHTTPPut(url, resultCallback, null, null);
        }

        #region IncentivizedAds

        public void ReportIncentivizedAdInit(string transactionId, string currencyType, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + ADS_INIT;
            tuple2<string, string> parameters = new tuple2<string, string>(transactionId, currencyType);
            string serializedParameters = JsonConvert.SerializeObject(parameters);
            
            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters);
        }

        public void FetchIncentivizedAdStatus(string currencyType, Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + ADS_STATUS + "?" + CURRENCY_TYPE_PARAMETER + "=" + currencyType;
            
            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void FetchIncentivizedAdCaps(Action<TransactionResult> resultCallback)
        {
            if(!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + ADS_CAPS;

            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        #endregion

        #region Daily spin
        public void FetchDailySpinStatus(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + DAILY_SPIN_STATUS_URI;

            ExecuteHTTPGet(url, resultCallback, null, true);
        }

        public void ReportDailySpin(string spinId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated())
            {
                return;
            }

            string url = GAME_SERVER_BASE_URL + DAILY_SPIN_URI;
            tuple1<string> parameters = new tuple1<string>(spinId);
            string serializedParameters = JsonConvert.SerializeObject(parameters);

            ExecuteHTTPPost(url, resultCallback, CreateHeaderDictionaryForJSON(), serializedParameters);
        }
        #endregion
	}
}
