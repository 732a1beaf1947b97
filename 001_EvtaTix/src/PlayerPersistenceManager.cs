/*
 * Keeps the player's local state (lives, level scores, quest progress, profile, inventory balances
 * and device-stored settings) in step with a remote transaction server. Most request methods
 * follow one pattern. They may first apply a change to the local store and snapshot the predicted
 * balances. They then send the transaction, and on success parse the returned JSON into lives,
 * inventory or profile and raise update events; on failure they log and raise
 * TransactionErrorEvent. A life-consumption key made by ConsumeLife ties a level start to the
 * later win, loss or event report. A coroutine started in Awake fetches lives whenever the server
 * clock reaches the refresh time set by ProcessPlayerLives or RefreshLives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.LocalDataCache;
using EvtaTix.Match.Core;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Cymetec;

using Newtonsoft.Json;

/// <summary>
/// One instance for the scene, reached by other code through
/// SingletonGameObject&lt;PlayerPersistenceManager&gt;.Instance in the same way this class reaches
/// GameManager and the other managers.
/// </summary>
public class PlayerPersistenceManager : SingletonGameObject<PlayerPersistenceManager>
{
	/// <summary>
	/// Set only through SetCurrentRegion and cleared by ClearCurrentRegion. ConsumeLife,
	/// HandleLevelSuccess and the incentive methods read it with no null check, so a region must be
	/// set before any of them runs.
	/// </summary>
	public RegionData CurrentRegion{ get; private set; }
	public bool DebugUnlockAllLevels{ get; set; }
	public int MarkerId{ get; set; }
	/// <summary>
	/// Replaced as a whole object by ProcessPlayerLives each time a server response carries lives.
	/// It is null until the first such response, and CurrentLives, HasMaxLives, HasLifeLifter and
	/// HasInfiniteLives all dereference it.
	/// </summary>
	public PlayerLives PlayerLives { get; private set; }
	/// <summary>
	/// Keyed by level id alone; the event id lives inside LevelScore. An event score and a regular
	/// score for the same level id therefore overwrite each other, both here and in
	/// ParsePlayerProgression.
	/// </summary>
	private Dictionary<int, LevelScore> _levelScoresById;
	/// <summary>
	/// Plain quests are stored under their own id and event quests under "eventId:questId" from
	/// GetQuestIdForEventQuest. The list allows duplicates, and ReportCompletedEventQuest and
	/// ParseQuests add without checking.
	/// </summary>
	private List<string> _completedQuests;
	/// <summary>
	/// Same id scheme as the completed list. A claimed quest is always also added to the completed
	/// list by ParseQuests and ReportClaimEventQuest.
	/// </summary>
	private List<string> _claimedQuests;

	/// <summary>
	/// Counts how many times the incentive was shown, per region id. The whole map is saved as JSON
	/// under ShownFBIncentiveInRegionList after every increment and reloaded by Init.
	/// </summary>
	private Dictionary<int, int> _shownFBIncentiveCountByRegionId;
	/// <summary>
	/// Parameter keys for fly-by notifications. HandleLevelSuccess and ProcessBuildableBuilt put
	/// the region id under this key and the level or marker number under NOTIFICATION_DATA_KEY.
	/// </summary>
	public static string NOTIFICATION_REGION_KEY = "Region";
	public static string NOTIFICATION_DATA_KEY = "Data";

	/// <summary>
	/// Template ids sent with ReportFlyByNotification: the buildable one from ProcessBuildableBuilt
	/// and the level one from HandleLevelSuccess.
	/// </summary>
	public string FLY_BY_BUILDABLE_TEMPLATE = "FLY_BY_BUILDABLE";
	public string FLY_BY_LEVEL_TEMPLATE = "FLY_BY_LEVEL";

	public int CurrentLives{ get { return PlayerLives.CurrentNumLives;}}
	/// <summary>
	/// Still true with zero lives while unlimited lives are active, so callers can use it to decide
	/// whether a level may start.
	/// </summary>
	public bool HasLives{ get { return CurrentLives > 0 || HasInfiniteLives;}}

	public bool SoundDisabled
	{
		get 
		{
			// Stored as an int flag. Any stored value other than 1, including a key that was never
			// written, reads as false, so sound starts enabled.
			return PlayerKeyValue.GetIntValue( PlayerKeyValue.Key.SoundDisabled ) == 1;

		}
		set
		{
			// Writing raises PlayerSoundDisabledEvent so audio listeners can react without polling
			// this property.
			PlayerKeyValue.SetIntValue( PlayerKeyValue.Key.SoundDisabled, value ? 1 : 0 );
			Events.Instance.Raise (new PlayerSoundDisabledEvent (value));
		}
	}

	public bool MusicDisabled
	{
		get 
		{
			// Same 1/0 storage rule as SoundDisabled; any other value reads as enabled.
			return PlayerKeyValue.GetIntValue( PlayerKeyValue.Key.MusicDisabled ) == 1;

		}
		set
		{
			// Raises PlayerMusicDisabledEvent after the value is stored.
			PlayerKeyValue.SetIntValue( PlayerKeyValue.Key.MusicDisabled, value ? 1 : 0 );
			Events.Instance.Raise (new PlayerMusicDisabledEvent (value));
		}
	}

	public bool NotificationsDisabled
	{
		get 
		{
			// Same 1/0 storage rule as the sound and music flags.
			return PlayerKeyValue.GetIntValue( PlayerKeyValue.Key.NotificationsDisabled ) == 1;

		}
		set
		{
			// Unlike the sound and music setters, this one raises no event, so listeners must
			// re-read the value.
			PlayerKeyValue.SetIntValue( PlayerKeyValue.Key.NotificationsDisabled, value ? 1 : 0 );
		}
	}

	public LevelInfo LastPlayedLevel{ get; private set; }
	public PlayerProfile PlayerProfile{ get; private set; }
	public PlayerGuild PlayerGuild{ get; set; }
	public PlayerSessionData PlayerSessionData{ get; set; }
	public PlayerLevelData PlayerLevelData{ get; set; }
	public PlayerLevelData PlayerLevelDataPreReward{ get; set; }
	/// <summary>
	/// True while the server time is before the unlimited-lives expiration (stored as epoch
	/// milliseconds), or at any time when the game variables allow unlimited lives.
	/// </summary>
	public bool HasInfiniteLives{ get { return SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime < PlayerClockManager.DateTimeFromMillisFromEpoch( PlayerLives.UnlimitedLivesExpirationTimeMillis ) || SingletonGameObject<GameManager>.Instance.GameVariables.AllowUnlimitedLives; } }
	/// <summary>
	/// Uses exact equality, so a count above MaxNumLives reads as false.
	/// </summary>
	public bool HasMaxLives { get { return CurrentLives == PlayerLives.MaxNumLives; } }
	public bool HasLifeLifter { get { return PlayerLives.LifeLifterLives > 0; } }

	//this number is set to a number that will cause us to check if we can give more lives
	// when we issue a request (recover more lives)
	// in case we are sitting there with 0 lives for a long time (minutes) when we issue
	// any request the app vill update the lives indicator
	private System.DateTime PlayerLivesNextRefreshTime = DateTime.MinValue;

	public Dictionary<string, System.DateTime> SentRequests
	{
		get
		{
			// Every read deserializes a fresh dictionary from storage. Changes made to the
			// returned object are not stored unless the dictionary is assigned back through the
			// setter.
			return JsonConvert.DeserializeObject<Dictionary<string, System.DateTime>>( PlayerKeyValue.GetStringValue( PlayerKeyValue.Key.SentRequests ) );

		}
		set
		{
			// The whole map is serialized to JSON and replaces the stored string.
			PlayerKeyValue.SetStringValue( PlayerKeyValue.Key.SentRequests, JsonConvert.SerializeObject( value ) );
		}
	}

	/// <summary>
	/// Returns false and leaves CurrentRegion unchanged when the id is not registered. Otherwise it
	/// assigns the lookup result and returns true only if that result is not null.
	/// </summary>
	public virtual bool SetCurrentRegion( int regionId )
	{
		if ( !SingletonGameObject<GameManager>.Instance.RegionDataManager.DataExists( regionId ) ) {
			DebugLog.LogError ( "Setting region that hasn't been registered: " + regionId );
			return false;
		}

		CurrentRegion = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById ( regionId );
		return CurrentRegion != null;
	}

	public void ClearCurrentRegion()
	{
		CurrentRegion = null;
	}
	
	/// <summary>
	/// The coroutine starts before Init, but it only reads PlayerLivesNextRefreshTime. That field
	/// begins at DateTime.MinValue, so the coroutine idles until lives arrive or RefreshLives is
	/// called.
	/// </summary>
	public void Awake()
	{
		Events.Instance.AddListener<ApplicationRestartEvent>( HandleApplicationRestart );
		Events.Instance.AddListener<AppEvent> ( OnAppEvent );
		Events.Instance.AddListener<LevelEvent>( OnLevelEvent );

		StartCoroutine( RefreshLivesCoroutine() );

		Init();
	}

	/// <summary>
	/// A restart re-runs Init, which drops the profile, scores and quests. PlayerLives,
	/// CurrentRegion and the life-consumption key are not touched by Init.
	/// </summary>
	private void HandleApplicationRestart( ApplicationRestartEvent msg )
	{
		Init();
	}

	/// <summary>
	/// Creates the collections that the quest, score and incentive lookups use, so it must run
	/// before any of them. Awake and the restart handler both call it.
	/// </summary>
	protected virtual void Init()
	{
		ResetLastPlayedLevelInfo();
		PlayerProfile = null;
		PlayerSessionData = new PlayerSessionData ();

		_levelScoresById = new Dictionary<int, LevelScore>();
		_completedQuests = new List<string>();
		_claimedQuests = new List<string>();

		string fbNotificationString = PlayerKeyValue.GetStringValue(PlayerKeyValue.Key.ShownFBIncentiveInRegionList );
		// A missing or empty stored string starts an empty map; any other value is taken as the
		// JSON written by MarkCurrentRegionAsShownFacebookIncentive.
		if ( string.IsNullOrEmpty( fbNotificationString ) )
		{
			_shownFBIncentiveCountByRegionId = new Dictionary<int, int>();
		}
		else
		{
			_shownFBIncentiveCountByRegionId = JsonConvert.DeserializeObject<Dictionary<int, int>>( fbNotificationString );
		}
	}

	public void ResetLastPlayedLevelInfo()
	{
		LastPlayedLevel = new LevelInfo();
	}

	public void RequestRefillAllLives()
	{
		// No local prediction is made. On success the server's lives and inventory replace the
		// local ones through ParsePlayerLivesAndInventory.
		PlayerTransactionManager.Instance.RefillPlayerLives( (TransactionResult result) => {

			if ( !result.Successful ) {
				DebugLog.LogError( "Error refilling lives: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestRefillAllLives" ) );
				return;
			}
			ParsePlayerLivesAndInventory( result.Data );
			AnalyticsManager.TrackGameTransaction( "purchase", Constants.RefillLivesBundleId, result.ID, Constants.RefillLivesBundleId, 1, 0 );
		});	
	}

	public void RequestBuyLifeLifter()
	{
		// Passed to the server as the hard-currency amount for this purchase. Local balances
		// change only when the response is parsed.
		int hardCurrencyCost = 2;
		PlayerTransactionManager.Instance.BuyLifeLifter( hardCurrencyCost, (TransactionResult result) => {
			
			if ( !result.Successful )
			{
				DebugLog.LogError( "Failed to buy life lifter: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyLifeLifter" ) );
				return;
			}

			ParsePlayerLivesAndInventory( result.Data );

			AnalyticsManager.TrackGameTransaction( "purchase", Constants.LifeLifterBundleId, result.ID, Constants.LifeLifterBundleId, 1, 0 );
		});
	}

	public void RefreshLives()
	{
		// Setting the refresh time to the current server time makes RefreshLivesCoroutine fetch
		// lives on its next pass, because its wait loop exits once server time is no longer
		// earlier than this value.
		PlayerLivesNextRefreshTime = SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime;
	}

	//The latest life consumption will associate any report level wins or losses
	private string LatestLifeConsumptionKey;

	/// <summary>
	/// Makes the key that links this level start to the later win, loss or event report. The key is
	/// set synchronously, so reports sent right after this call already carry it even though the
	/// start report is still in flight.
	/// </summary>
	public void ConsumeLife( int levelId, int difficulty )
	{
		// Reaches CurrentRegion without a null check, so a region must already be set.
		// Ladder-event regions reset their checkpoint on every life spent.
		if ( CurrentRegion.IsLadderEvent )
		{
			SingletonGameObject<PlayerEventsManager>.Instance.ResetLadderEventCheckpoint();
		}

		// Format is levelId_difficulty_guid; level 12 at difficulty 1 gives "12_1_" followed by a
		// new GUID, so every attempt gets a distinct key.
		LatestLifeConsumptionKey = levelId + "_" + difficulty + "_" + Guid.NewGuid();

		// The life is removed locally before the server answers. There is no lower bound; a count
		// below zero only logs a warning. A successful response then replaces PlayerLives with the
		// server's values.
		PlayerLives.CurrentNumLives-=1;
		if ( PlayerLives.CurrentNumLives < 0 ) {
			DebugLog.LogWarning ("Consumed life went to negative");
		}

		PlayerTransactionManager.Instance.ReportLevelStart( LatestLifeConsumptionKey, (TransactionResult result) => {

			if ( !result.Successful ) {
				DebugLog.LogError ( "Error decrementing lives: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportLevelStart" ) );
				return;
			}

			ParsePlayerLives ( result.Data );
		});
	}

	public void ReportLevelLoss()
	{
		// Does nothing when no life was consumed or the last report already cleared the key.
		if ( string.IsNullOrEmpty( LatestLifeConsumptionKey ) )
		{
			return;
		}

		PlayerTransactionManager.Instance.ReportLevelLoss( LatestLifeConsumptionKey, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError ( "Error reporting loss: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportLevelLoss" ) );
				return;
			}

			// The key is cleared only on success. After a failed loss report it stays set, and a
			// following HandleLevelSuccess reuses it instead of consuming a new life.
			LatestLifeConsumptionKey = string.Empty;
		});
	}

	public bool HasShownFacebookIncentiveInCurrentRegion()
	{
		// True once MarkCurrentRegionAsShownFacebookIncentive has run for this region; the stored
		// count itself is not checked here.
		return _shownFBIncentiveCountByRegionId.ContainsKey( CurrentRegion.DataId );
	}

	public void MarkCurrentRegionAsShownFacebookIncentive()
	{
		// The first mark for a region starts its count at 0 so the increment below yields 1. For
		// region 3 the saved JSON becomes {"3":1}.
		if ( !_shownFBIncentiveCountByRegionId.ContainsKey( CurrentRegion.DataId ) )
		{
			_shownFBIncentiveCountByRegionId[CurrentRegion.DataId] = 0;
		}
		
		_shownFBIncentiveCountByRegionId[CurrentRegion.DataId]++;
		PlayerKeyValue.SetStringValue( PlayerKeyValue.Key.ShownFBIncentiveInRegionList, JsonConvert.SerializeObject ( _shownFBIncentiveCountByRegionId ) );
	}

	public bool HasPlayerCompletedLevel( int levelId )
	{
		// Completion means any stored score at difficulty 1 or higher, following the rules of
		// HasPlayerCompletedLevelAtDifficulty.
		return HasPlayerCompletedLevelAtDifficulty( levelId, 1 );
	}

	public bool DoesPlayerOwnBuildable( string buildableBundleName )
	{
		// Ownership is read from the store balance: any count above zero.
		return GameStoreData.Instance.GetItemBalance( buildableBundleName ) > 0;
	}

	public bool HasCompletedQuest( string questId )
	{
		return _completedQuests.Contains( questId );
	}

	public bool HasClaimedQuest( string questId )
	{
		return _claimedQuests.Contains( questId );
	}

	public bool HasCompletedEventQuest( string eventId, string questId )
	{
		// Event quests are looked up under the combined "eventId:questId" id, never under the bare
		// quest id.
		return _completedQuests.Contains( GetQuestIdForEventQuest( eventId, questId ) );
	}

	public bool HasClaimedEventQuest( string eventId, string questId )
	{
		return _claimedQuests.Contains( GetQuestIdForEventQuest( eventId, questId ) );
	}

	private string GetQuestIdForEventQuest( string eventId, string questId )
	{
		// Example: event "e7" with quest "q2" becomes "e7:q2". ParsePlayerProgression splits
		// level-score keys on the same separator.
		return eventId + ":" + questId;
	}

	public bool HasCompletedFTUEStep( string ftueStep )
	{
		// Returns false until a profile has been parsed from the server, and also when the step
		// name has no FTUE number mapping.
		if ( PlayerProfile == null )
		{
			return false;
		}

		string ftueNumber = FTUESharedContentManager.Instance.GetFTUENumber( ftueStep );

		if ( ftueNumber == null )
		{
			return false;
		}

		return PlayerProfile.FTUESteps.Contains( ftueNumber );
	}

	public bool HasPlayerMadeAnyProgress()
	{
		// Event scores count too, because they share the same map.
		return _levelScoresById.Count > 0;
	}

	public bool HasPlayerCompletedLevelAtDifficulty( int levelId, int difficulty )
	{
		LevelScore levelScore;
		// A level with no stored score is never completed.
		if ( !_levelScoresById.TryGetValue( levelId, out levelScore ) )
		{
			return false;
		}

		// A regular score counts by its highest difficulty. For example, MaxDifficulty 2 passes
		// checks at difficulty 1 and 2 but fails at 3.
		if ( levelScore.EventId == string.Empty ) 
		{
			return levelScore.MaxDifficulty >= difficulty;
		}
		
		// An event score counts only while its event is the current guild event or the current
		// ladder event. A score from event "e1" stops counting once "e1" is no longer current.
		GuildEvent event_ = SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent();
		if ( event_ != null && event_.ID == levelScore.EventId )
		{
			return levelScore.MaxDifficulty >= difficulty;
		}

		if ( SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent != null && SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent.Id == levelScore.EventId )
		{
			return levelScore.MaxDifficulty >= difficulty;
		}

		return false;
	}

	private void OnLevelEvent( LevelEvent msg )
	{
		// Quitting a level is reported to the server as a loss against the pending life key.
		if ( msg.Type == LevelEvent.EventType.Quit )
		{
			ReportLevelLoss();
		}
	}

	private void OnAppEvent( AppEvent msg )
	{
		// Ignored entirely until the player is authenticated.
		if ( !SingletonGameObject<GameManager>.Instance.AuthManager.Authenticated )
		{
			return;
		}

		switch (msg.EventType)
		{
			case AppEvent.Type.Open:
			{
				// On reopening, lives are refreshed only when the map scene is showing.
				if ( SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.MapScene )
				{
					RefreshLives();
				}
			}
			break;
			case AppEvent.Type.Close:
			case AppEvent.Type.Terminated:
			{
				//save all persistent data when sent to background
				PlayerKeyValue.Save();
			}
			break;
		}
	}

	//Handles all the necessary persistence for marking a level as
	//as completed. Moving to next level, updating progress labels and
	//markers etc
	public void HandleLevelSuccess( int levelId, int difficulty, string log, int score, System.Action onComplete = null )
	{
		// Guards against a success for a level other than the one last started. In that case
		// nothing is reported and onComplete is never invoked.
		if ( LastPlayedLevel.LevelId != levelId )
		{
			DebugLog.LogError( "Handling success of level we didn't expect");
			return;
		}

		LastPlayedLevel.Success = true;

		// When no life was consumed for this play, one is consumed now so that the report below
		// carries a life-consumption key.
		if ( string.IsNullOrEmpty( LatestLifeConsumptionKey ) )
		{
			ConsumeLife ( levelId, difficulty );
		}

		// Guild and ladder events use their own reporting paths. Only the regular path below
		// stores a regular score, grants a reward or calls onComplete.
		if ( CurrentRegion.IsGuildEvent )
		{
			// Reaches the current guild event without a null check; this branch assumes a guild
			// event is active whenever the region is a guild event.
			ReportGuildEventLevelFinished( SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().ID, levelId, LastPlayedLevel.MarkerId, score, log );
		}
		else if ( CurrentRegion.IsLadderEvent )
		{
			ReportLadderEventLevelFinished( levelId, score, log );
		}
		else
		{
			// Computed before the score is overwritten, so a reward is applied only the first time
			// this level is cleared at this difficulty.
			bool firstClear = !HasPlayerCompletedLevelAtDifficulty( levelId, difficulty );
			LevelScore levelScore = new LevelScore( levelId, score, difficulty, string.Empty );
			_levelScoresById[levelId] = levelScore;

			ReportLevelFinished ( levelId, difficulty, log, score, firstClear, onComplete );

			// Recalculated after the new score is stored so region unlocks reflect this win.
			SingletonGameObject<GameManager>.Instance.RegionDataManager.CalculateHighestUnlockedRegionId();

			//check if we need to send a fly by for level unlock
			int flyByNoticationNumber = CurrentRegion.GetFlyByNotificationNumberForLevelId( levelId );
			// A number of 0 or below means this level has no fly-by notification.
			if ( flyByNoticationNumber > 0 )
			{
				string templateId = FLY_BY_LEVEL_TEMPLATE;
				Dictionary<string, string> parameters = new Dictionary<string, string>
				{
					{ NOTIFICATION_REGION_KEY, CurrentRegion.DataId.ToString() },
					{ NOTIFICATION_DATA_KEY, flyByNoticationNumber.ToString() }
				};
				
				ReportFlyByNotification( FlyByNotificationEvent.Type.LevelNumber, templateId, parameters );
			}
		}
	}

	public void InitialRequestRemotePlayerInventory()
	{
		// Inventory parsing drops item ids the store does not know, so store data must be loaded
		// before the first fetch.
		if ( !SingletonGameObject<StoreManager>.Instance.AllDataLoaded )
		{
			DebugLog.LogError( "Attempting to load player inventory before Store items are loaded");
			return;
		}

		FetchPlayerInventory();
	}
	

	private void FetchPlayerInventory()
	{
		PlayerTransactionManager.Instance.FetchPlayerInventory( (TransactionResult result) => {
			if ( !result.Successful ) {
				string error = "Error fetching player inventory. Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( "FetchPlayerInventory") );
				return;
			}
			// No expected amounts are passed, so every item without pending transactions takes the
			// server's balance.
			ParsePlayerInventory( result.Data );
		});
	}

	public void RequestRemotePlayerProgression()
	{
		PlayerTransactionManager.Instance.FetchPlayerScores( (TransactionResult result) => {
			if ( !result.Successful ) {
				string error = "Error fetching player progression. Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestRemotePlayerProgression") );
				return;
			}
			// Merges the fetched scores into the existing map without clearing it.
			ParsePlayerProgression ( result.Data );
		});
	}

	public void ReportPlayerInit()
	{
		PlayerTransactionManager.Instance.ReportPlayerInit( (TransactionResult result) => {
			if ( !result.Successful )
			{
				DebugLog.LogError( "Failed to report player init: " + result.StatusCode + " " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportPlayerInit" ) );
				return;
			}
			// The response holds two objects. Each is serialized back to JSON and fed to the
			// string-based parsers so they share one code path with the other responses.
			var json = new { playerInventory = new Dictionary<string, object>(), playerData = new Dictionary<string, object>() };
			var parsedJson = JsonConvert.DeserializeAnonymousType( result.Data, json );
			// PlayerInitializedEvent is raised only if both inventory and profile parse without an
			// exception. A failure in either raises a transaction error event instead.
			try
			{
				ParsePlayerInventory( JsonConvert.SerializeObject( parsedJson.playerInventory ) );
				ParsePlayerProfile( JsonConvert.SerializeObject( parsedJson.playerData ) );
				Events.Instance.Raise( new PlayerInitializedEvent() );
			}
			catch ( Exception e )
			{
				DebugLog.LogError( "Error parsing player init: " + e.Message );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportPlayerInit Parse" ) );
			}
			
		});
	}

	public void CompleteFTUEStep( string ftueStep, Action completeCallback = null )
	{
		// Unknown step names return with no server call and no callback.
		string ftueNumber = FTUESharedContentManager.Instance.GetFTUENumber( ftueStep );
		if ( ftueNumber == null )
		{
			return;
		}
		// The step is recorded locally before the server answers, so HasCompletedFTUEStep reports
		// it at once. It dereferences PlayerProfile, so the profile must already be loaded.
		PlayerProfile.FTUESteps.Add( ftueNumber );
		PlayerTransactionManager.Instance.ReportCompletedFTUEStep( ftueNumber, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error reporting competed ftue step. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "CompleteFTUEStep" ) );
				// The callback runs on failure as well as on success, so callers always move on
				// once the server answers.
				if ( completeCallback != null )
				{
					completeCallback();
				}
				return;
			}
			ParsePlayerProfile ( result.Data );
			if ( completeCallback != null )
			{
				completeCallback();
			}
		});
	}

	public void EquipVehicle( string vehicle, Action completeCallback = null )
	{
		// A vehicle that is not owned, or one that is already equipped, returns early with no
		// callback.
		if ( !VehicleUtilities.IsOwned( vehicle ) )
		{
			DebugLog.LogError( "Trying to equip vehicle " + vehicle + " that is not in the inventory" );
			return;
		}
		if ( vehicle == PlayerProfile.EquippedVehicle )
		{
			return;
		}
		
		// Equipped locally first; a successful response then replaces the whole profile through
		// ParsePlayerProfile.
		PlayerProfile.EquippedVehicle = vehicle;
		PlayerTransactionManager.Instance.ReportEquippedVehicle( vehicle, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error reporting vehicle. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "EquipVehicle" ) );
				
				if ( completeCallback != null )
				{
					completeCallback();
				}
				return;
			}
			ParsePlayerProfile ( result.Data );
			if ( completeCallback != null )
			{
				completeCallback();
			}
		});
	}

	public void RequestQuests( Action successCallback = null)
	{
		PlayerTransactionManager.Instance.FetchQuests( (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error fetching completed quests. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestQuests" ) );
				return;
			}
			// ParseQuests appends to the existing lists, and the success callback runs only after
			// parsing.
			ParseQuests ( result.Data );
			if ( successCallback != null )
			{
				successCallback();
			}
		});
	}

	public void ReportCompletedQuest( string questId, Action successCallback = null, Action errorCallback = null )
	{
		// Marked complete locally before the server call, and the mark stays even if the server
		// rejects it. ReportClaimQuest depends on this when it re-enters itself.
		if ( !_completedQuests.Contains( questId ) )
		{
			_completedQuests.Add( questId );
		}

		PlayerTransactionManager.Instance.ReportCompletedQuest( questId, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error reporting completed quest. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportCompletedQuest" ) );
				if ( errorCallback != null )
				{
					errorCallback();
				}
				return;
			}
			if ( successCallback != null )
			{
				successCallback();
			}
		});
	}

	public void ReportCompletedEventQuest( string eventId, string questId )
	{
		// Added without a duplicate check, and no callbacks are offered; a failure is only logged
		// and raised as an event.
		_completedQuests.Add( GetQuestIdForEventQuest( eventId, questId ) );

		GuildTransactionManager.Instance.ReportEventQuestComplete( eventId, questId, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error reporting completed event quest. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportCompletedEventQuest" ) );
				return;
			}
		});
	}

	public void ReportClaimEventQuest( string eventId, string questId )
	{
		// Offline guild events are claimed as ordinary quests under the bare quest id, not under
		// the combined event id.
		if ( SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent().IsOfflineEvent )
		{
			ReportClaimQuest( questId );
			return;
		}

		string rewardBundleId = GameStoreUtils.GetBundleIdForQuestReward( questId );
		// The reward is granted locally first. If it cannot be applied, nothing is marked and no
		// claim is sent.
		bool applied = GameStoreData.Instance.ApplyBundle( rewardBundleId, applyConsumables: true );
		if ( !applied )
		{
			DebugLog.LogError( "Could not apply bundle on local inventory. This should be checked before we get to this point. Id: " + rewardBundleId );
			return;
		}

		_completedQuests.Add( GetQuestIdForEventQuest( eventId, questId ) );
		_claimedQuests.Add( GetQuestIdForEventQuest( eventId, questId ) );

		// The snapshot is taken after the bundle was applied, so it holds the post-reward amounts
		// the server response is checked against.
		Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( rewardBundleId );
		GuildTransactionManager.Instance.ReportEventQuestClaim( eventId, questId, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Failed to claim event quest: " + eventId + " " + questId + " " + result.StatusCode + " " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportClaimEventQuest" ) );
				return;
			}
			// Passing the predicted balances makes ProcessPlayerInventory compare each rewarded
			// item and release its pending count.
			ParsePlayerInventory( result.Data, predictedItemsBalance );
			RefreshLives();
			AnalyticsManager.TrackGameTransaction( "event_reward", rewardBundleId, result.ID, rewardBundleId, 1, 0 );
		});
	}

	public void ReportClaimQuest( string questId, Action successCallback = null, Action errorCallback = null )
	{
		// A repeated claim invokes the error callback instead of granting the reward twice.
		if ( _claimedQuests.Contains( questId ) )
		{
			DebugLog.LogWarning( "Attempting to claim quest multiple times" );

			if ( errorCallback != null )
			{
				errorCallback();
			}
			return;
		}

		// A quest that is not yet completed is reported complete first. ReportCompletedQuest marks
		// it locally at once, so the re-entry from its success callback passes this check and goes
		// on to claim.
		if ( !HasCompletedQuest( questId ) )
		{
			ReportCompletedQuest( questId,
				() => {
					ReportClaimQuest( questId, successCallback, errorCallback );
				},
				() => {
					if ( errorCallback != null )
					{
						errorCallback();
					}

					DebugLog.LogError( "Failed to report claim and complete quest in one step" );
				}
			);
			return;
		}

		string rewardBundleId = GameStoreUtils.GetBundleIdForQuestReward( questId );
		// Applies the reward locally before the claim is sent; on failure the error callback runs
		// and nothing is marked claimed.
		bool applied = GameStoreData.Instance.ApplyBundle( rewardBundleId, applyConsumables: true );
		if ( !applied )
		{
			if ( errorCallback != null )
			{
				errorCallback();
			}

			DebugLog.LogError( "Could not apply bundle on local inventory. This should be checked before we get to this point. Id: " + rewardBundleId );
			return;
		}

		// Marked claimed before the server answers, so a second claim in the meantime hits the
		// duplicate guard above.
		_claimedQuests.Add( questId );
		
		Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( rewardBundleId );
		PlayerTransactionManager.Instance.ReportClaimQuest( questId, (TransactionResult result) => {
			if ( !result.Successful ) {
				DebugLog.LogError( "Error reporting claimed quest. Status: " + result.StatusCode + " - Message : " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportClaimQuest" ) );
				
				if ( errorCallback != null )
				{
					errorCallback();
				}
				return;
			}
			ParsePlayerInventory( result.Data, predictedItemsBalance );
			// Refreshing lives picks up any lives the reward bundle granted.
			RefreshLives();
			AnalyticsManager.TrackGameTransaction( "quest_reward", rewardBundleId, result.ID, rewardBundleId, 1, 0 );
			if ( successCallback != null )
			{
				successCallback();
			}
			// Raised after the success callback, and only when the server confirmed the claim.
			Events.Instance.Raise( new QuestClaimedEvent{ QuestID = questId } );
		});
	}

	public void RequestBuySoftCurrencyBundle( string bundleID, Action onSuccessCallback = null, Action onErrorCallback = null)
	{
		// Sent with 0 as the hard-currency amount and with no local prediction; balances change
		// only from the response.
		PlayerTransactionManager.Instance.SendInGameBundleTransaction ( bundleID, false, 0, false, (TransactionResult result) => {
			if (!result.Successful) {
				DebugLog.LogError ("Error RequestBuySoftCurrencyBundle. Status: " + result.StatusCode + " - Message: " + result.Data);
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuySoftCurrencyBundle" ) );
				if ( onErrorCallback != null )
				{
					onErrorCallback();
				}
				return;
			}
			ParsePlayerLivesAndInventory ( result.Data );
			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}

			AnalyticsManager.TrackGameTransaction( "soft_currency", bundleID, result.ID, bundleID, 1, 0 );
		});
	}

	public void RequestBuyCharacterBundle( string bundleID, int maxHardCurrency, Action onSuccessCallback = null, Action onErrorCallback = null )
	{
		// Unlike the soft-currency purchase, the caller's maximum hard-currency spend is passed
		// through to the server.
		PlayerTransactionManager.Instance.SendInGameBundleTransaction ( bundleID, false, maxHardCurrency, false, (TransactionResult result) => {
			if (!result.Successful) {
				DebugLog.LogError ("Error RequestBuyOutfitBundle. Status: " + result.StatusCode + " - Message: " + result.Data);
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyOutfitBundle" ) );
				if ( onErrorCallback != null )
				{
					onErrorCallback();
				}
				return;
			}
			ParsePlayerLivesAndInventory ( result.Data );

			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}
			
			AnalyticsManager.TrackGameTransaction( "character", bundleID, result.ID, bundleID, 1, 0 );

		});
	}

	public void RequestBuyBoosterPack( BoosterType boosterType, Action onSuccessCallback = null, Action onErrorCallback = null )
	{
		string bundleId = GameStoreUtils.GetBundleIdForBoosterPack( boosterType );
		PlayerTransactionManager.Instance.SendInGameBundleTransaction( bundleId, false, 0, false, (TransactionResult result) => {
			if ( !result.Successful )
			{
				DebugLog.LogError ( "Error applying Bundle transaction. Status: " + result.StatusCode + " - Message: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyBoosterPack" ) );
				if ( onErrorCallback != null )
				{
					onErrorCallback();
				}
				return;
			}

			// The bundle is applied locally only after the server succeeded. The predicted
			// balances are read right after, so the response is checked against the post-purchase
			// amounts.
			GameStoreData.Instance.ApplyBundle( bundleId, applyConsumables: true );
			Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( bundleId );
			ParsePlayerLivesAndInventory( result.Data, predictedItemsBalance );

			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}

			string itemId = GameStoreUtils.GetItemIdForBoosterType( boosterType );
			// The analytics amount is the booster item's balance after the response was
			// reconciled.
			AnalyticsManager.TrackGameTransaction( "purchase", bundleId, result.ID, bundleId, 1, GameStoreData.Instance.GetItemBalance( itemId ) );
		});
	}

	public void RequestUseBooster( BoosterType boosterType )
	{
		string useItemId = GameStoreUtils.GetBundleIdForBoosterUse( boosterType );
		// Consumes the booster locally before the server call. If it cannot be applied, no request
		// is sent.
		bool applied = GameStoreData.Instance.ApplyBundle( useItemId, applyConsumables: true );
		if ( !applied ) 
		{
			DebugLog.LogError (  "Could not apply bundle on local inventory. This should be checked before we get to this point. Id: " + useItemId );
			return;
		}
		Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( useItemId );
		// The last argument is true here and false on every purchase path in this class.
		PlayerTransactionManager.Instance.SendInGameBundleTransaction( useItemId, false, 0, true, (TransactionResult result) => {
			
			if (!result.Successful) {
				DebugLog.LogError ("Error applying Bundle transaction. Status: " + result.StatusCode + " - Message: " + result.Data);
				Events.Instance.Raise( new TransactionErrorEvent( "RequestUseBooster" ) );
				return;
			}

			ParsePlayerLivesAndInventory( result.Data, predictedItemsBalance );

			string itemId = GameStoreUtils.GetItemIdForBoosterType( boosterType );
			AnalyticsManager.TrackGameTransaction( "booster_use", useItemId, result.ID, useItemId, 1, GameStoreData.Instance.GetItemBalance( itemId ) );
		});
	}
	
	private void ReportLadderEventLevelFinished( int levelId, int score, string replayLog )
	{
		PlayerLadderEvent currentEvent = SingletonGameObject<PlayerEventsManager>.Instance.CurrentLadderEvent;

		if ( currentEvent == null )
		{
			DebugLog.LogError( "Reporting ladder event level but no event is active");
			return;
		}

		// A level without a marker in the current region is not reported.
		LevelMarkerData markerData = CurrentRegion.GetMarkerDataForLevelId( levelId );
		if ( markerData == null )
		{
			DebugLog.LogError( "Could not find level marker for level id: " + levelId );
			return;
		}

		// The checkpoint is set before the report is sent; after a successful report it is fetched
		// again from the server.
		SingletonGameObject<PlayerEventsManager>.Instance.SetLadderEventCheckpoint( levelId );

		// A marker with no dependent markers is the last level of the ladder. Only that level asks
		// the server to apply the reward and the ticket.
		bool lastLevel = markerData.DependentMarkers.Count == 0;
		bool applyReward = lastLevel;
		bool rewardTicket = lastLevel;

		// Carries the life-consumption key so the server can match this result to the level start.
		PlayerTransactionManager.Instance.ReportLadderEventLevel( currentEvent.Id, levelId.ToString(), score, LatestLifeConsumptionKey, applyReward, rewardTicket, replayLog, (TransactionResult result) => {

			if ( !result.Successful )
			{
				DebugLog.LogError( "Error reporting ladder event level. Status: " + result.StatusCode + " - Message: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportLadderEventLevelFinished" ) );
				return;
			}

			LatestLifeConsumptionKey = string.Empty;
			ParsePlayerLivesAndInventory( result.Data );

			SingletonGameObject<PlayerEventsManager>.Instance.FetchCurrentLadderEventCheckpoint();
		});
	}

	private void ReportGuildEventLevelFinished( string eventId, int levelId, int markerId, int score, string replayLog )
	{
		//Guild events only have one difficulty at the moment
		//so just save the level scores here since we won't make
		//the call to the general report level finished
		int difficulty = 1;

		// Stored under the level id with the event id, replacing any regular score for the same
		// level.
		LevelScore levelScore = new LevelScore( levelId, score, difficulty, eventId);
		_levelScoresById[levelId] = levelScore;

		//tutorial event regions are another beast
		if ( CurrentRegion.DataId == Constants.GuildTutorialEventRegionId )
		{
			// The tutorial event region is reported through the regular score endpoint. The event
			// id with ":" appended is passed as the last argument.
			string fakeEventId = eventId + ":";
			// Sent with the reward flag false, and the response inventory is parsed without
			// expected amounts.
			PlayerTransactionManager.Instance.SendLevelFinishedScoreReport( levelId, difficulty, replayLog, score, false, LatestLifeConsumptionKey, (TransactionResult result) => {
				if ( !result.Successful )
				{
					DebugLog.LogError( "Error reporting tutorial event score. Status: " + result.StatusCode + " - Message: " + result.Data );
					Events.Instance.Raise( new TransactionErrorEvent( "ReportGuildEventLevelFinished" ) );
					return;
				}

				ParsePlayerInventory( result.Data );
				LatestLifeConsumptionKey = string.Empty;
				SingletonGameObject<GameManager>.Instance.QuestManager.CheckForQuestsAutoComplete( CurrentRegion.DataId );

				// The "as" cast yields null when the marker is not a level marker; in that case no
				// sequence is queued.
				LevelMarkerData mapMarkerData = CurrentRegion.MarkerDataById[markerId] as LevelMarkerData;
				if ( mapMarkerData != null && !string.IsNullOrEmpty( mapMarkerData.OnWinMapSequenceId ) )
				{
					Events.Instance.Raise (new SequenceEvent () {
						Event = SequenceEvent.EventType.QUEUE_SELECT_SEQUENCE_POST_LOAD,
						SequenceIdentifier = mapMarkerData.OnWinMapSequenceId
					});
				}

				RefreshLives();
			}, fakeEventId );
			return;
		}

		GuildTransactionManager.Instance.ReportEventLevelFinished( eventId, levelId, score, replayLog, (TransactionResult result) => {
			if ( !result.Successful ) {
				string message = "Error reporting event level. Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( message );
				// Unlike the other paths, the error event carries the full message, the status
				// code and the guild context.
				Events.Instance.Raise( new TransactionErrorEvent( message, result.StatusCode, ErrorContext.Guild ) );
				return;
			}
			// Only the playerInventory object is read from the response; the rest is ignored.
			var json = new { playerInventory = new Dictionary<string, object>() };
			var parsedResult = JsonConvert.DeserializeAnonymousType( result.Data, json );
			ParsePlayerInventory( JsonConvert.SerializeObject( parsedResult.playerInventory ) );
			SingletonGameObject<GameManager>.Instance.GuildManager.RefreshPlayerRewardsState();


			LevelMarkerData mapMarkerData = CurrentRegion.MarkerDataById[markerId] as LevelMarkerData;
			if ( mapMarkerData != null && !string.IsNullOrEmpty( mapMarkerData.OnWinMapSequenceId ) )
			{
				Events.Instance.Raise (new SequenceEvent () {
					Event = SequenceEvent.EventType.QUEUE_SELECT_SEQUENCE_POST_LOAD,
					SequenceIdentifier = mapMarkerData.OnWinMapSequenceId
				});
			}

			// The bundle id is looked up only for the analytics record; no local bundle is applied
			// on this path.
			string rewardBundleId = GameStoreUtils.GetBundleIdForEventLevelReward( eventId, levelId );
			AnalyticsManager.TrackGameTransaction( "event_level_end_reward", rewardBundleId, result.ID, rewardBundleId, 1, 0 );

		});
	}

	private void ReportLevelFinished( int levelId, int difficultyLevel, string log, int score, bool applyReward, Action onComplete = null )
	{
		// The placeholder is kept for analytics when no reward is applied. The predicted balances
		// then stay null, so nothing is checked against the response.
		string rewardBundleId = "unknown_reward";
		Dictionary<string, int> predictedItemsBalance = null;
		if ( applyReward )
		{
			rewardBundleId = GameStoreUtils.GetBundleIdForLevelReward( levelId, difficultyLevel );
			// If the reward cannot be applied locally, the method returns before sending any
			// report, and onComplete is never called.
			bool applied = GameStoreData.Instance.ApplyBundle( rewardBundleId, applyConsumables: true );
			if ( !applied )
			{
				DebugLog.LogError( "Could not apply bundle on local inventory. This should be checked before we get to this point. Id: " + rewardBundleId );
				return;
			}

			predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( rewardBundleId );
		}
		
		PlayerTransactionManager.Instance.SendLevelFinishedScoreReport( levelId, difficultyLevel, log, score, applyReward, LatestLifeConsumptionKey, (TransactionResult result) => {

			//already processed, probably a double send after internet drop out
			if ( result.StatusCode == 429 )
			{
				DebugLog.LogWarning( "Reported level that had already been handled. Refreshing inventory." );
				FetchPlayerInventory();
				return;
			}
			
			if ( !result.Successful )
			{
				DebugLog.LogError( "Error reporting score. Status: " + result.StatusCode + " - Message: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportLevelFinished" ) );
				return;
			}
			
			// onComplete runs before the inventory is parsed and before the key is cleared.
			if ( onComplete != null )
			{
				onComplete();
			}

			if ( applyReward )
			{
				// Inventory is parsed only when a reward was requested; otherwise the response
				// inventory is ignored.
				ParsePlayerInventory( result.Data, predictedItemsBalance );
				AnalyticsManager.TrackGameTransaction( "level_end_reward", rewardBundleId, result.ID, rewardBundleId, 1, 0 );
			}

			// Cleared after a successful report, so the next level start needs a fresh
			// ConsumeLife.
			LatestLifeConsumptionKey = string.Empty;

			Events.Instance.Raise( new PlayerLevelScoreReportedEvent( levelId, difficultyLevel, score ) );

			// Auto-completing quests and refreshing lives both follow the score report, so they
			// see the new progress.
			SingletonGameObject<GameManager>.Instance.QuestManager.CheckForQuestsAutoComplete( CurrentRegion.DataId );

			RefreshLives();
			SingletonGameObject<SocialManager>.Instance.ReportPlatformLeaderboard( levelId );
		});
	}

	public void RequestBuyIAPBundle( PendingPurchase purchase )
	{
		PlayerTransactionManager.Instance.SendIAPBundleTransaction( purchase, (TransactionResult result) => {

			// Interstitial ads are turned off only after a successful purchase; the result is
			// processed either way.
			if ( result.Successful )
			{
				SingletonGameObject<GameManager>.Instance.AdsManager.DisableInterstitials();
			}
			ProcessIAPTransactionResult( purchase, result );
		});
	}

	private void ProcessIAPTransactionResult( PendingPurchase purchase, TransactionResult result )
	{
		// The purchase manager is told about every outcome first, whether or not the transaction
		// succeeded.
		InAppPurchaseManager.Instance.OnPendingTransactionCompleted( purchase, result );

		if ( !result.Successful )
		{
			// These three error cases still parse the response's lives and inventory, so local
			// state matches the server without a transaction error event. Any other failure raises
			// the error event instead.
			if ( result.StatusCode == 409 )
			{
				DebugLog.LogWarning( "This receipt contains at least one item that has already been processed for a different user" );
				ParsePlayerLivesAndInventory( result.Data );
			}
			else if ( result.StatusCode == 403 && result.ErrorCode == 403001 )
			{
				DebugLog.LogError( "IAP Failed due to bad receipt. Force clearing transaction" );
				ParsePlayerLivesAndInventory( result.Data );
			}
			else if ( result.StatusCode == 404 && result.ErrorCode == 404001 )
			{
				DebugLog.LogError( "IAP Partial failed due to bad or missing sku mapping" );
				ParsePlayerLivesAndInventory( result.Data );
			}
			else
			{
				DebugLog.LogError ( "Error applying iap bundle transaction. Status: " + result.StatusCode + " - Message: " + result.Data );
				Events.Instance.Raise( new TransactionErrorEvent( "ProcessIAPTransactionResult" ) );
			}
		}
		else
		{
			ParsePlayerLivesAndInventory ( result.Data );
		}
	}

	public void TrackIAPTransaction( bool success, string productId, string bundleId, string transactionId, string context )
	{
		// The USD cost is looked up before the product check, but nothing is tracked when the
		// product is missing.
		Dictionary<string, object> params_ = AnalyticsManager.BuildCommonMetricsDictionary();
		
		StoreProduct product = InAppPurchaseManager.Instance.GetInAppProduct( productId );
		int transactionUsdCost = SingletonGameObject<StoreManager>.Instance.GetUSDCostForProduct( productId );

		if ( product == null )
		{
			DebugLog.LogError( "Couldn't locate Store Product for: " + productId );
			return;
		}

		params_["context"] = context;

		// A failed validation is reported with 0 hard currency and an amount of 0, and the bundle
		// contents are skipped.
		if ( !success )
		{
			params_["hardcurrency"] = 0;
			AnalyticsManager.TrackPayment( success, "Validation failed: ", 0, transactionUsdCost, string.Empty, string.Empty, string.Empty, productId, transactionId, context, CymetecPlatform.Flatten ( params_ ) );
			return;
		}

		params_["amount_local_string"] = product.price;

		// Currency symbols are stripped, then the text is parsed with the device culture. If
		// parsing fails, TryParse leaves localPrice at 0.
		string localPriceAsString = AnalyticsManager.RemoveCurrencyStrings ( product.price );
		var ci = System.Globalization.CultureInfo.CurrentCulture;
		double localPrice = 0.0f;
		if ( !double.TryParse( localPriceAsString, System.Globalization.NumberStyles.Currency, ci, out localPrice ) )
		{
			DebugLog.LogError( "Couldn't parse price: " + product.price + " to double for " + ci.ToString() );
		}

		// The amount is in hundredths of the local unit. A price of "4.99" becomes 499, and an
		// unparsed price becomes 0.
		int amount = System.Convert.ToInt32( localPrice * 100 );

		// Lookups use the upper-cased bundle id, while the analytics calls below use the id as
		// given.
		Dictionary<string, int> bundleItems = GameStoreUtils.GetRewardMapForBundleId( bundleId.ToUpper() );
		long milliseconds = GameStoreUtils.GetUnlimitedLivesGrantedInMillis( bundleId.ToUpper() );

		foreach( KeyValuePair<string, int> kvp in bundleItems )
		{
			// Hard currency is recorded under "hardcurrency"; every other bundle item is recorded
			// under its own item id.
			if ( kvp.Key == Constants.HardCurrencyItemID )
			{
				params_["hardcurrency"] = kvp.Value;
			}
			else
			{
				params_[kvp.Key] = kvp.Value;
			}
		}

		// Unlimited-lives time is added only when the bundle grants some, stored in milliseconds.
		if ( milliseconds > 0 )
		{
			params_[Constants.UnlimitedLivesItemId] = milliseconds;
		}

		AnalyticsManager.TrackPayment ( success, 
										null,
										amount,
										transactionUsdCost,
										product.currencyCode,
										string.Empty,
										string.Empty, 
										productId, 
										transactionId, 
										context, 
										CymetecPlatform.Flatten ( params_ ) );
		AnalyticsManager.TrackGameTransaction( "iap", bundleId, transactionId, bundleId, 1, 0 );
	}

	public void RequestBuyMovesBundle( string bundleId, Action onSuccessCallback = null, Action onErrorCallback = null )
	{
		PlayerTransactionManager.Instance.SendInGameBundleTransaction ( bundleId, false, 0, false, (TransactionResult result) => {
			if ( !result.Successful )
			{
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyMovesBundle" ) );
				
				if ( onErrorCallback != null )
				{
					onErrorCallback();
				}
				return;
			}

			// Five moves are added to the running session before the local inventory is updated.
			Events.Instance.Raise( new SessionEvent() { AddMove = 5 } );

			// Applied locally only after the server succeeded. The predicted balances taken right
			// after are checked against the response in OnBundleTransactionResult.
			GameStoreData.Instance.ApplyBundle( bundleId, applyConsumables: true );
			Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( bundleId );
			OnBundleTransactionResult( result, predictedItemsBalance );

			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}

			AnalyticsManager.TrackGameTransaction( "extra_moves", bundleId, result.ID, bundleId, 1, 0 );
		});
	}


	public void RequestBuyBuildableBundleWithSoftCurrency( string buildableItemId, int regionId, int markerId, Action onSuccessCallback = null, Action onErrorCallback = null )
	{
		string bundleName = GameStoreUtils.GetCostBundleItemIdForBuildable( buildableItemId, 1 );
		// Resources are deducted locally before the request, with consumables not applied. An
		// error callback here means nothing was sent.
		bool applied = GameStoreData.Instance.ApplyBundle( bundleName, applyConsumables: false );
		if ( !applied )
		{
			DebugLog.LogError( "Could not apply bundle on local inventory. This should be checked before we get to this point. Id: " + bundleName );
			if ( onErrorCallback != null )
			{
				onErrorCallback();
			}
			return;
		}

		PlayerTransactionManager.Instance.SendBuildableBundleTransaction ( bundleName, false, 0, false, (TransactionResult result) => {
			
			if ( !result.Successful )
			{
				// A server failure here raises only the error event; onErrorCallback is not
				// invoked.
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyBuildableBundleWithSoftCurrency" ) );
				return;
			}

			ProcessBuildableBuilt ( regionId, markerId );

			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}
			
			// No expected amounts are passed, so every item without pending transactions takes the
			// server's balance.
			OnBundleTransactionResult( result );
			AnalyticsManager.TrackGameTransaction( "purchase", bundleName, result.ID, bundleName, 1, 0 );

		});
	}


	public void RequestBuyBuildableBundleWithHardCurrency( string buildableItemId, int maxHardCurrencyToSpend, int regionId, int markerId, Dictionary<string, int> costMap, Action onSuccessCallback = null, Action onErrorCallback = null )
	{
		string bundleName = GameStoreUtils.GetCostBundleItemIdForBuildable( buildableItemId, 1 );

		PlayerTransactionManager.Instance.SendBuildableBundleTransaction ( bundleName, false, maxHardCurrencyToSpend, false, (TransactionResult result) => {

			if ( !result.Successful )
			{
				DebugLog.LogError( "Could not apply hard currency bundle: " + bundleName );
				Events.Instance.Raise( new TransactionErrorEvent( "RequestBuyBuildableBundleWithHardCurrency" ) );
				if ( onErrorCallback != null )
				{
					onErrorCallback();
				}
				return;
			}

			// Applied locally only after the server succeeded, with the maximum hard-currency
			// spend passed in. The hard-currency entry of the prediction is then set to the new
			// local balance.
			GameStoreData.Instance.ApplyBundle( bundleName, applyConsumables: true, hardCurrency: maxHardCurrencyToSpend );
			Dictionary<string, int> predictedItemsBalance = GameStoreUtils.GetCurrentAmountsForItemsInBundle( bundleName );
			predictedItemsBalance[Constants.HardCurrencyItemID] = GameStoreData.Instance.GetHardCurrencyBalance();
			OnBundleTransactionResult( result, predictedItemsBalance );
			ProcessBuildableBuilt ( regionId, markerId );

			if ( onSuccessCallback != null )
			{
				onSuccessCallback();
			}

			Dictionary<string, object> customAttrs = AnalyticsManager.BuildCommonMetricsDictionary();
			AnalyticsManager.ReportTransactionMap ( "purchase_buildable_resources", result.ID, bundleName, false, costMap, customAttrs );
			// Hard currency is recorded as a negative amount, the spend, alongside the resource
			// cost map.
			CymetecPlatform.Instance.TrackGameTransaction( "hc_for_buildable_resources", bundleName, result.ID, Constants.HardCurrencyItemID, -maxHardCurrencyToSpend, CymetecPlatform.Flatten( customAttrs ) );
			AnalyticsManager.TrackGameTransaction( "purchase_buildable", bundleName, result.ID, bundleName, 1, 0 );
		});
	}

	private void ProcessBuildableBuilt( int regionId, int markerId )
	{
		// Quest auto-completion and the built event happen before the marker lookup, so they still
		// run when the marker is missing.
		SingletonGameObject<GameManager>.Instance.QuestManager.CheckForQuestsAutoComplete( regionId );
		Events.Instance.Raise( new BuildableBuiltEvent( regionId, markerId ) );

		RegionData region = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDataById( regionId );

		if ( !region.MarkerDataById.ContainsKey( markerId ) )
		{
			DebugLog.LogError( "Could not find marker id for region: " + markerId + " " + regionId ); 
			return;
		}

		BuildableMarkerData buildable = region.MarkerDataById[markerId] as BuildableMarkerData;

		// The last buildable in the map gets its own notification type; every other buildable uses
		// the common one.
		FlyByNotificationEvent.Type notificationType = 
			buildable.IsLastBuildableInMap ? FlyByNotificationEvent.Type.LastBuildable : FlyByNotificationEvent.Type.CommonBuildable;

		string templateId = FLY_BY_BUILDABLE_TEMPLATE;
		Dictionary<string, string> parameters = new Dictionary<string, string>
		{
			{ NOTIFICATION_REGION_KEY, regionId.ToString() },
			{ NOTIFICATION_DATA_KEY, markerId.ToString() }
		};

		ReportFlyByNotification( notificationType, templateId, parameters );
	}

	public void ConsumeMail( List<string> messageIds )
	{
		// A null or empty list does nothing. One id uses the single-mail call; more than one uses
		// the batch call.
		if ( messageIds == null || messageIds.Count == 0 )
		{
			return;
		}

		if ( messageIds.Count > 1 )
		{
			ConsumeMails( messageIds );
		}
		else
		{
			ConsumeMailSingle ( messageIds[0] );
		}
	}

	private void ConsumeMailSingle( string messageId )
	{
		PlayerTransactionManager.Instance.ConsumeMail( messageId, (TransactionResult result) => {
			if ( !result.Successful )
			{
				string error = "Error consuming mail " + messageId + ". Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( error ) );
				return;
			}

			ParsePlayerInventory( result.Data );

			// Lives are refreshed when the mail carried a payload, since a payload may hold lives
			// that the inventory parse does not cover.
			BundleData payload = SingletonGameObject<GameManager>.Instance.MailManager.GetMailByID( messageId ).Payload;
			
			if ( payload != null )
			{
				RefreshLives();
			}

			// The hash is the id's own hash code, while the batch path uses an order-independent
			// hash of the whole list.
			Events.Instance.Raise( new MailEvent(){ EventType = MailEvent.Type.Consumed, HashId = messageId.GetHashCode(), MessageIds = new List<string>{ messageId } });
		});
	}	
	private void ConsumeMails( List<string> messageIds )
	{
		PlayerTransactionManager.Instance.ConsumeMails( messageIds, (TransactionResult result) => {
			if ( !result.Successful )
			{
				string error = "Error consuming batch mail messages. Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( error ) );
				return;
			}

			ParsePlayerInventory( result.Data );

			// One refresh fetches all lives, so the loop stops at the first mail that has a
			// payload.
			foreach ( string messageId in messageIds )
			{	
				BundleData payload = SingletonGameObject<GameManager>.Instance.MailManager.GetMailByID( messageId ).Payload;
				
				if ( payload != null )
				{
					RefreshLives();
					break;
				}
			}

			Events.Instance.Raise( new MailEvent(){ EventType = MailEvent.Type.Consumed, HashId = messageIds.GetOrderIndependentHashCode(), MessageIds = messageIds });
		});
	}

	public void ConsumeFacebookLivesMails( List<string> messageIds )
	{
		PlayerTransactionManager.Instance.ConsumeFacebookLivesMails( messageIds, (TransactionResult result) => {
			if ( !result.Successful )
			{
				string error = "Error consuming facebook lives mails: " + result.Data;
				Events.Instance.Raise( new TransactionErrorEvent( error ) );
				return;
			}

			// Only the playerLives object of the response is read; the inventory is left
			// unchanged.
			var json = new { playerLives = new Dictionary<string, object>() };
			var parsedResult = JsonConvert.DeserializeAnonymousType( result.Data, json );

			ParsePlayerLives( JsonConvert.SerializeObject( parsedResult.playerLives ) );

			Events.Instance.Raise( new MailEvent(){ EventType = MailEvent.Type.SocialLivesConsumed, HashId = messageIds.GetOrderIndependentHashCode(), MessageIds = messageIds });
		});
	}

	public void DeleteMail( string messageId )
	{
		// Uses the same consume call as ConsumeMailSingle but ignores the response data. The
		// Deleted event carries no message ids.
		PlayerTransactionManager.Instance.ConsumeMail( messageId, (TransactionResult result) => {
			if ( !result.Successful )
			{
				string error = "Error consuming mail " + messageId + ". Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( error ) );
				return;
			}

			Events.Instance.Raise( new MailEvent(){ EventType = MailEvent.Type.Deleted } );
		});
	}	
	public void DeleteMail( List<string> messageIds )
	{
		PlayerTransactionManager.Instance.ConsumeMails( messageIds, (TransactionResult result) => {
			if ( !result.Successful )
			{
				string error = "Error consuming batch mail messages. Status: " + result.StatusCode + " - Message: " + result.Data;
				DebugLog.LogError( error );
				Events.Instance.Raise( new TransactionErrorEvent( error ) );
				return;
			}

			Events.Instance.Raise( new MailEvent(){ EventType = MailEvent.Type.Deleted } );
		});
	}	

	public void ConsumeFlyByNotification()
	{
		// Fly-by notifications are exchanged only for players logged in to Facebook; otherwise
		// nothing is sent.
		if ( !SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn )
		{
			return;
		}

		PlayerTransactionManager.Instance.ConsumeFlyByNotificationEvent( (TransactionResult result) => {
			if ( !result.Successful )
			{
				DebugLog.LogError ( "Could not consume fly by notification: " + result.ToString() );
				Events.Instance.Raise( new TransactionErrorEvent( "ConsumeFlyByNotification" ) );
				return;
			}

			// Empty response data means no notification is waiting.
			if ( result.Data.Length == 0 )
			{
				return;
			}

			var json = new { playerName = string.Empty, facebookId = string.Empty, priority = int.MinValue, parameters = new Dictionary<string, string>(), messageTemplate = new MessageTemplate() };
			var parsedResult = JsonConvert.DeserializeAnonymousType( result.Data, json );

			// The integer priority from the server is cast straight to the notification type enum.
			FlyByNotificationEvent.Type type = (FlyByNotificationEvent.Type)parsedResult.priority;
			Events.Instance.Raise( new FlyByNotificationEvent( type, 
															   parsedResult.playerName, 
															   parsedResult.facebookId, 
															   parsedResult.messageTemplate ) );
		});
	}

	public void ReportFlyByNotification( FlyByNotificationEvent.Type type, string templateId, Dictionary<string, string> parameters )
	{
		if ( !SingletonGameObject<GameManager>.Instance.AuthManager.IsFacebookLoggedIn )
		{
			return;
		}

		// Failures are only logged and raised as an event; the caller gets no callback.
		PlayerTransactionManager.Instance.ReportFlyByNotificationEvent( (int)type, templateId, parameters, (TransactionResult result) => {
			if ( !result.Successful )
			{
				DebugLog.LogError ( "Could not report fly by notification: " + result.ToString() );
				Events.Instance.Raise( new TransactionErrorEvent( "ReportFlyByNotification" ) );
				return;
			}
		});
	}

	/// <summary>
	/// Shape of each value in the progression response. The keys are either a level id like "7" or
	/// "eventId:levelId".
	/// </summary>
	private class PlayerScoreJsonSchema
	{
		public int score;
		public int difficulty;
	}

	private void ParsePlayerProfile ( string jsonInput )
	{
		// The template only gives the anonymous type its field names and types for
		// deserialization.
		var json = new { playerName = string.Empty, facebookId = string.Empty, facebookFriends = new string[0], ftueSteps = new string[0], currentCardNumber = int.MinValue, daysLoggedIn = int.MinValue, lastLoginTimeMillis = long.MaxValue, vehicle = string.Empty };
		
		var parsedResult = JsonConvert.DeserializeAnonymousType( jsonInput, json );

		// A new profile replaces the old one entirely, so any local FTUE steps or equipped vehicle
		// not confirmed by the server are dropped.
		PlayerProfile = new PlayerProfile( parsedResult.playerName, parsedResult.facebookId, parsedResult.currentCardNumber, parsedResult.daysLoggedIn, parsedResult.lastLoginTimeMillis, parsedResult.vehicle );
		if( parsedResult.facebookFriends != null )
		{
			PlayerProfile.FacebookFriends.AddRange( parsedResult.facebookFriends );
		}

		if ( parsedResult.ftueSteps != null )
		{
			PlayerProfile.FTUESteps.AddRange( parsedResult.ftueSteps );
		
		}
		// If no vehicle is equipped but the default one is owned, it is equipped, which sends
		// another server request whose response parses the profile again.
		if ( string.IsNullOrEmpty( PlayerProfile.EquippedVehicle ) && VehicleUtilities.IsOwned( Constants.DefaultVehicle ) )
		{
			EquipVehicle( Constants.DefaultVehicle, null);
		}
		Events.Instance.Raise( new PlayerProfileUpdatedEvent() );
	}

	private void OnBundleTransactionResult( TransactionResult result, Dictionary<string, int> expectedItemAmounts = null)
	{
		if ( !result.Successful )
		{
			DebugLog.LogError ( "Error applying bundle transaction. Status: " + result.StatusCode + " - Message: " + result.Data );
			Events.Instance.Raise( new TransactionErrorEvent( "OnBundleTransactionResult" ) );
			return;
		}
		ParsePlayerLivesAndInventory( result.Data, expectedItemAmounts );
	}

	public void ProcessPlayerInventory( Dictionary<string, int> serverInventory, Dictionary<string, int> expectedItemAmounts = null )
	{
		// Server items the store does not know are dropped with an error, so they never reach the
		// balances.
		Dictionary<string, int> serverItems = new Dictionary<string, int>();

		foreach ( KeyValuePair<string,int> kvp in serverInventory )
		{
			if ( !GameStoreData.Instance.ItemExists( kvp.Key ) ) 
			{
				DebugLog.LogError("Inventory item has not been registered, skipping: " + kvp.Key);
				continue;
			}

			serverItems[kvp.Key] = kvp.Value;
		}

		// Loops over every registered item, not just those in the response. A registered item
		// missing from the response counts as 0.
		foreach ( string itemId in GameStoreData.Instance.AllItemIds )
		{
			int serverAmount = 0;
			serverItems.TryGetValue( itemId, out serverAmount );
			// Items without a prediction take the server amount only when no local transaction is
			// pending for them, so optimistic changes awaiting another response are not
			// overwritten.
			if ( expectedItemAmounts == null || !expectedItemAmounts.ContainsKey( itemId ) )
			{
				if ( GameStoreData.Instance.PendingTransationCount( itemId ) == 0 )
				{
					GameStoreData.Instance.SetItemBalance( itemId, serverAmount );
				}
			}
			else
			{
				// Predicted items are compared with the server. For example, coins expected at 150
				// but reported at 140 log a mismatch and set the balance to 140; the pending count
				// is released either way.
				if ( expectedItemAmounts[itemId] != serverAmount )
				{
					DebugLog.LogError( "Player inventory mismatch. For itemId: " + itemId + " server says: " + serverAmount + " client expected: " + expectedItemAmounts[itemId] );
					GameStoreData.Instance.SetItemBalance( itemId, serverAmount );
				
				}
				GameStoreData.Instance.DecrementPendingTransationCount( itemId );
			}
		}

		// Unlocks can depend on owned items, so they are recalculated after every inventory
		// update.
		SingletonGameObject<GameManager>.Instance.RegionDataManager.CalculateHighestUnlockedRegionId();
		Events.Instance.Raise( new PlayerInventoryUpdatedEvent() );
	}
	
	public void ParsePlayerInventory( string inputJson, Dictionary<string, int> expectedItemAmounts = null)
	{
		// Expects an object with an "inventory" map of item id to count.
		var json = new { inventory = new Dictionary<string, int>() };
		var parsedResult = JsonConvert.DeserializeAnonymousType( inputJson, json );

		ProcessPlayerInventory( parsedResult.inventory, expectedItemAmounts );
	}

	public void ParsePlayerLivesAndInventory( string inputJson, Dictionary<string, int> expectedItemAmounts = null)
	{
		PlayerInventoryAndLivesResponse parsedResult = JsonConvert.DeserializeObject<PlayerInventoryAndLivesResponse>( inputJson );
		// Lives are optional in these responses; inventory is always read from playerInventory's
		// "inventory" entry.
		if ( parsedResult.playerLives != null )
		{
			ProcessPlayerLives( parsedResult.playerLives );
		}

		ProcessPlayerInventory( parsedResult.playerInventory[ "inventory" ], expectedItemAmounts );
	}
	
	private void ParsePlayerProgression( string inputJson )
	{
		// Merges into the existing scores without clearing them first.
		var parsedLevelScores = JsonConvert.DeserializeObject<Dictionary<string, PlayerScoreJsonSchema>>( inputJson );

		foreach( KeyValuePair<string, PlayerScoreJsonSchema> kvp in parsedLevelScores )
		{
			int levelId; 
			string eventId = string.Empty;

			// A plain numeric key is a regular level with an empty event id. "ev:12" gives event
			// "ev" and level 12. Keys like "abc" or "ev:x" throw inside the try and are skipped
			// with an error.
			if ( !int.TryParse( kvp.Key, out levelId ) )
			{
				try
				{
					string[] split = kvp.Key.Split(':');
					eventId = split[0];
					levelId = int.Parse( split[1] );
				}
				catch ( Exception e )
				{
					DebugLog.LogError ( "Error processing score data: " + kvp.Key + " " + e.Message );
					continue;
				}
			}

			int score = kvp.Value.score;
			int difficulty = kvp.Value.difficulty;

			_levelScoresById[levelId] = new LevelScore( levelId, score, difficulty, eventId );
		}

		SingletonGameObject<GameManager>.Instance.RegionDataManager.CalculateHighestUnlockedRegionId();
		Events.Instance.Raise( new PlayerProgressionUpdatedEvent() );
	}


	protected void ProcessPlayerLives ( PlayerLives pl )
	{
		// A null lives object is ignored and the previous lives and schedule stay.
		if ( pl == null )
		{
			DebugLog.LogError( "Trying to set player lives with null object" );
			return;
		}
		PlayerLives = pl;
		// Sets the next refresh time. Unlimited lives take priority: refresh at their expiration.
		// Otherwise refresh when the next life is due. For example, at server time 10:00 with the
		// next life at 10:05, the refresh is at 10:05. With neither in the future, it stays
		// MinValue and no fetch is scheduled.
		PlayerLivesNextRefreshTime = DateTime.MinValue;
		//the dates change when for example we queue the scene from events page to
		//the map scene to draw the journey to the last completed level from before. 
		//It's better to get a new time stamp from the server in those cases 
		if ( SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime < PlayerClockManager.DateTimeFromMillisFromEpoch( PlayerLives.UnlimitedLivesExpirationTimeMillis ) )
		{
			PlayerLivesNextRefreshTime = PlayerClockManager.DateTimeFromMillisFromEpoch( PlayerLives.UnlimitedLivesExpirationTimeMillis );
		}
		else if ( SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime < PlayerClockManager.DateTimeFromMillisFromEpoch( PlayerLives.NextLifeTimeMillis ) )
		{
			PlayerLivesNextRefreshTime = PlayerClockManager.DateTimeFromMillisFromEpoch( PlayerLives.NextLifeTimeMillis );
		}
		Events.Instance.Raise( new PlayerLivesUpdatedEvent ());
	}

	public void ParsePlayerLives( string inputJson )
	{
		PlayerLives lives = JsonConvert.DeserializeObject<PlayerLives>( inputJson );
		ProcessPlayerLives( lives );
	}

	IEnumerator RefreshLivesCoroutine()
	{
		while ( true )
		{
			// MinValue means nothing is scheduled, so the coroutine checks again each frame.
			if ( PlayerLivesNextRefreshTime == DateTime.MinValue )
			{
				yield return null;
				continue;
			}

			// The target time is re-read each frame, so an earlier time set by RefreshLives ends
			// the wait sooner.
			while ( SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime < PlayerLivesNextRefreshTime )
			{
				yield return null;
			}

			// Cleared before the request so each schedule produces a single fetch. A successful
			// response schedules the next one through ProcessPlayerLives.
			PlayerLivesNextRefreshTime = DateTime.MinValue;

			
			SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() => { 
				SingletonGameObject<PlayerTransactionManager>.Instance.GetPlayerLives( (TransactionResult result) => {
					if ( !result.Successful )
					{
						DebugLog.LogError( "Error refreshing lives: " + result.Data );
						Events.Instance.Raise( new TransactionErrorEvent( result.Data ) );
						return;
					}

					ParsePlayerLives( result.Data );
				});
			},() => {
				// When the internet check fails, nothing is rescheduled. Polling resumes only
				// after RefreshLives or another lives response.
				DebugLog.LogError ( "Could not assert internet reachability before refreshing lives" );
			});
		}
	}

	public void ParseQuests( string inputJson )
	{
		// A null or empty response leaves the quest lists as they are, and no event is raised.
		if ( string.IsNullOrEmpty( inputJson ) )
		{
			return;
		}

		// A one-element array that only fixes the element shape for deserialization.
		var i = new [] { new { id = string.Empty, state = string.Empty } };
	    var parsedResult = Newtonsoft.Json.JsonConvert.DeserializeAnonymousType( inputJson,
		                    i);

		foreach ( var questData in parsedResult )
		{
			string questId = questData.id;
			if ( string.IsNullOrEmpty( questData.id ) )
			{
				continue;
			}

			string state = questData.state;
			// "COMPLETED" marks the quest completed; "CLAIMED" marks it completed and claimed; any
			// other state is ignored.
			if ( state == "COMPLETED" )
			{
				_completedQuests.Add( questId );
			}
			else if ( state == "CLAIMED" )
			{
				_completedQuests.Add( questId );
				_claimedQuests.Add( questId );
			}
		}

		Events.Instance.Raise( new QuestDataUpdatedEvent() );
	}

	#region Idle, Temple of Champions and puzzle state

	/// <summary>
	/// Fixed storage keys for the idle mode and info-popup values kept in PlayerKeyValue.
	/// </summary>
	private const string IdleScreenLastCheckInKey = "IdleScreenLastCheckIn";
	private const string IdleCoinCountKey = "IdleCoinCount";
	private const string HasUnlockedIdleModeKey = "HasUnlockedIdleMode";
	private const string HasSeenIdleDemonMonkeyPopupKey = "HasSeenIdleDemonMonkeyPopup";
	private const string HasSeenTempleOfChampionsInfoKey = "HasSeenTempleOfChampionsInfo";

	/// <summary>
	/// When the idle screen last checked in, in UTC; DateTime.MinValue before the first check-in.
	/// </summary>
	public DateTime GetIdleScreenLastCheckIn()
	{
		string stored = PlayerKeyValue.GetStringValue( IdleScreenLastCheckInKey );
		// Stored as a tick count in UTC. A non-numeric stored value makes long.Parse throw.
		return string.IsNullOrEmpty( stored ) ? DateTime.MinValue : new DateTime( long.Parse( stored ), DateTimeKind.Utc );
	}

	public void SetIdleScreenLastCheckIn( DateTime checkInTime )
	{
		// Converted to UTC before the ticks are stored, so the reader above can rebuild it with
		// DateTimeKind.Utc.
		PlayerKeyValue.SetStringValue( IdleScreenLastCheckInKey, checkInTime.ToUniversalTime().Ticks.ToString() );
	}

	public int GetIdleCoinCount()
	{
		// A count that was never stored comes back as whatever GetIntValue returns for a missing
		// key.
		return PlayerKeyValue.GetIntValue( IdleCoinCountKey );
	}

	public void SetIdleCoinCount( int coinCount )
	{
		PlayerKeyValue.SetIntValue( IdleCoinCountKey, coinCount );
	}

	public bool HasUnlockedIdleMode()
	{
		// True only when the stored int value is exactly 1.
		return PlayerKeyValue.GetIntValue( HasUnlockedIdleModeKey ) == 1;
	}

	public void SetHasUnlockedIdleMode( bool unlocked )
	{
		PlayerKeyValue.SetBoolValue( HasUnlockedIdleModeKey, unlocked );
	}

	public bool HasSeenIdleDemonMonkeyPopup()
	{
		// True only when the stored int value is exactly 1.
		return PlayerKeyValue.GetIntValue( HasSeenIdleDemonMonkeyPopupKey ) == 1;
	}

	public void SetHasSeenIdleDemonMonkeyPopup( bool seen )
	{
		PlayerKeyValue.SetBoolValue( HasSeenIdleDemonMonkeyPopupKey, seen );
	}

	public bool HasSeenTempleOfChampionsInfo()
	{
		// True only when the stored int value is exactly 1.
		return PlayerKeyValue.GetIntValue( HasSeenTempleOfChampionsInfoKey ) == 1;
	}

	public void SetSeenTempleOfChampionsInfo( bool seen )
	{
		PlayerKeyValue.SetBoolValue( HasSeenTempleOfChampionsInfoKey, seen );
	}

	/// <summary>
	/// The location of the puzzle the player is on, from the puzzle progress and the location data.
	/// </summary>
	public Pantheon.Common.Modules.Puzzles.LocationDto CurrentLocation
	{
		get
		{
			// Worked out again on every read: the current location index goes to a location id,
			// and that id goes to the location.
			GameManager gameManager = SingletonGameObject<GameManager>.Instance;
			return gameManager.LocationDataManager.GetLocation( gameManager.LocationDataManager.GetLocationId( gameManager.PuzzleProgressManager.GetCurrentLocationIndex() ) );
		}
	}

	/// <summary>
	/// Fetches the puzzle configuration and then the player's puzzle progress; the callback runs once
	/// both are stored.
	/// </summary>
	public void UpdateAllPuzzleData( Action callback )
	{
		GameManager gameManager = SingletonGameObject<GameManager>.Instance;
		// The two requests run one after the other, so locations are updated from the config
		// before the progress request is sent.
		gameManager.RequestManager.GetPuzzleConfig( config => {
			gameManager.LocationDataManager.UpdateLocations( config );
			gameManager.RequestManager.GetPuzzleProgress( progress => {
				gameManager.PuzzleProgressManager.UpdatePuzzleProgress( progress );
				if ( callback != null )
				{
					callback();
				}
			});
		});
	}

	/// <summary>
	/// The highest level id the player has won, 0 before any.
	/// </summary>
	public int GetHighestCompletedLevelId()
	{
		// Counts only scores at difficulty 1 or above, and event scores count too. For scores {3:
		// difficulty 1, 9: difficulty 0} the result is 3.
		int highest = 0;
		foreach ( KeyValuePair<int, LevelScore> kvp in _levelScoresById )
		{
			if ( kvp.Value.MaxDifficulty >= 1 && kvp.Key > highest )
			{
				highest = kvp.Key;
			}
		}

		return highest;
	}

	#endregion
}
