using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;

using BestHTTP;
using Newtonsoft.Json;
using UnityEngine;

using EvtaTix;
using EvtaTix.Ads;
using EvtaTix.Networking;
using EvtaTix.Store;
using EvtaTix.Constants;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using EvtaTix.Match.Core;

using Cymetec;

/// <summary>
/// Parent service of the Cymetec platform (analytics and service integrations)
/// </summary>
public class AnalyticsManager
{
	// Internal constants
	const string REGION_KEY = "region_id";
	const string LEVEL_KEY = "level";
	const string DIFFICULTY_KEY = "difficulty_id";
	const string analyticsAppId = "YOUR_ANALYTICS_APP_ID";
	private const string AREAS_COMPLETED_STAT = "areas_completed";
	private Dictionary<string, object> _levelStats;

	public AnalyticsManager()
	{
		Events.Instance.AddListener< AppEvent >( HandleAppEvent );
		Events.Instance.AddListener< AuthEvent >( HandleAuthEvent );
		Events.Instance.AddListener< LevelEvent >( HandleLevelEvent );
		Events.Instance.AddListener< MatchEvent >( HandleMatchEvent );
		Events.Instance.AddListener< BoosterEvent >( HandleBoosterEvent );
	}

#region Custom Instrumentation

	static Dictionary<string, float> _processTimers = new Dictionary<string,float>();
	
	private void HandleLevelEvent(LevelEvent evt)
	{
		switch (evt.Type)
		{
			case LevelEvent.EventType.Start:
				// A new common-metrics dictionary replaces the previous level's stats, so counters
				// and per-area keys never carry over between levels.
				_levelStats = BuildCommonMetricsDictionary();
				// This overwrites the region from the common metrics. It assumes CurrentRegion is
				// non-null here, unlike BuildCommonMetricsDictionary, which checks for null.
				_levelStats[REGION_KEY] = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
				_levelStats[AREAS_COMPLETED_STAT] = 0;
				_levelStats["move_purchased"] = 0;
				_levelStats["moves_at_start"] = evt.MovesRemaining;
				_levelStats["total_objectives"] = TotalObjectivesRemaining();
				_levelStats["start_time"] = Time.time;
				_levelStats["board_type"] = SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentBoardType.ToString();
				_levelStats["goal_type"] = SingletonGameObject<BoardManager>.Instance.CurrentSession.Mode.ToString();
				TrackCustomEvent("gameplay_level_start", _levelStats);
			break;
			case LevelEvent.EventType.MovePurchased:
				CountOptionalLevelEvent("move_purchased");
				if (evt.Bundle != null)
				{
					foreach (var kvp in evt.Bundle.CostMap)
					{
						// Each currency in the bundle's cost map is added to its own "mp_"
						// counter, so two purchases costing 9 each leave mp_<currency> at 18.
						CountOptionalLevelEvent("mp_" + kvp.Key, kvp.Value);
					}
				}
			break;
			case LevelEvent.EventType.ComboPlayed:
				ComboMatchType comboType = evt.ComboType;
				// Flags enum names come out as "A, B". Lower-casing, turning commas into
				// underscores and removing spaces gives one key segment, so "RowClear, Bomb"
				// becomes "rowclear_bomb".
				string comboString = comboType.ToString().ToLower().Replace(',', '_').Replace(" ", string.Empty);
				CountOptionalLevelEvent("combo_" + comboString);
			break;
			case LevelEvent.EventType.Shuffle:
				CountOptionalLevelEvent("shuffle");
			break;
			case LevelEvent.EventType.AreaCompleted:
				// The counter is read before any keys are written, so the first area completed
				// uses suffix 0, the second uses suffix 1, and so on. This relies on Start having
				// set the counter to 0 and boxed it as an int; the cast throws if no Start came
				// first.
				int areasComplete = (int)_levelStats[AREAS_COMPLETED_STAT];
				_levelStats["partial_score_at_area_" + areasComplete] = evt.Score;
				_levelStats["partial_moves_at_area_" + areasComplete] = evt.MovesRemaining;
				_levelStats["partial_moves_made_at_area_" + areasComplete] = evt.MovesMade;
				_levelStats["out_of_moves_count_at_area_" + areasComplete] = SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentOutOfMovesCount;
				_levelStats["objectives_remaining_at_area_" + areasComplete] = TotalObjectivesRemaining();
				_levelStats[AREAS_COMPLETED_STAT] = (int)_levelStats[AREAS_COMPLETED_STAT] + 1;
			break;
			case LevelEvent.EventType.LevelComplete:
				_levelStats["partial_score_at_complete"] = evt.Score;
				_levelStats["moves_at_complete"] = evt.MovesRemaining;
			break;
			case LevelEvent.EventType.OutOfMoves:
				TrackCustomEvent("gameplay_level_out_of_moves", _levelStats);
			break;
			case LevelEvent.EventType.Success:
			case LevelEvent.EventType.Fail:
			case LevelEvent.EventType.Quit:
				_levelStats["current_lives"] = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentLives;
				_levelStats["moves_made_at_end"] = evt.MovesMade;
				_levelStats["out_of_moves_count_at_end"] = SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentOutOfMovesCount;
				_levelStats["final_score"] = evt.Score;
				_levelStats["objectives_remaining_at_end"] = TotalObjectivesRemaining();
				_levelStats["character"] = SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacter();
				_levelStats["character_ability"] = SingletonGameObject<CharacterManager>.Instance.CurrentAbility.ToString().ToLower();
				_levelStats["count_ability_usage"] = SingletonGameObject<BoardManager>.Instance.CurrentSession.CurrentAbilityUseCount;
				// Start always sets start_time, so this check only fails when Start never came. In
				// that case the other end-of-level fields are still written.
				if (_levelStats.ContainsKey("start_time"))
				{
					float endTime = Time.time;
					float startTime = (float)_levelStats["start_time"];
					_levelStats["end_time"] = endTime;
					
					// Time.time is in seconds, so the difference is scaled to milliseconds and
					// rounded half away from zero, e.g. start 12.5 and end 47.2375 give 34.7375 s,
					// which becomes 34738.
					long playTime = (long)Math.Round((endTime-startTime)*1000f, 0, MidpointRounding.AwayFromZero);
					_levelStats["total_playtime"] = playTime;
				}
				// The same dictionary that was sent at level start is reused and extended here.
				// The start event and the end event share one instance until the next Start
				// replaces it.
				TrackLevelEnd(evt.LevelID.ToString(), evt.Type.ToString(), _levelStats);
			break;
		}
		
		// This runs after every level event, including the types the switch ignores, so the device
		// property stays current with the highest completed level. That level is 0 when nothing is
		// completed.
		AnalyticsService.Instance.SetDeviceProperty("max_level_id", GetMaxLevelId());
	}

	private static int GetMaxLevelId()
	{
		var highestLevel = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestCompletedLevel();
		if (highestLevel == null)
			return 0;
		
		return highestLevel.DisplayNumber;
	}

	private static int TotalObjectivesRemaining()
	{
		var sesh = SingletonGameObject<BoardManager>.Instance.CurrentSession;
		int totalRemaining = 0;
		foreach (KeyValuePair<string, int> kvp in sesh.TotalTargets)
		{
			totalRemaining += kvp.Value;
		}
		return totalRemaining;
	}
	
	/// <summary>
	/// Adds incrementBy to a per-level counter in _levelStats, creating the key on first use. It
	/// requires a prior Start event, because _levelStats is null until then.
	/// </summary>
	private void CountOptionalLevelEvent(string eventName, int incrementBy = 1)
	{
		if (_levelStats.ContainsKey(eventName))
		{
			// Counts are stored boxed as object, so the value must be unboxed as int. A non-int
			// value stored under the same key would make this cast throw.
			_levelStats[eventName] = (int)_levelStats[eventName] + incrementBy;
		}
		else
		{
			_levelStats[eventName] = incrementBy;
		}
	}
	
	private void HandleMatchEvent(MatchEvent evt)
	{
		CountOptionalLevelEvent("match_" + evt.EventType.ToString(), 1);
	}

	private void HandleBoosterEvent(BoosterEvent evt)
	{
		// Don't report character abilities. We have that data in the gameplay start and end event parameters.
		if (!evt.IsCharacterAbility)
		{
			CountOptionalLevelEvent("booster_" + evt.BoosterEventType.ToString(), 1);
		}
	}

	/// <summary>
	/// Handle app events triggered in code.
	/// </summary>
	/// <param name="evt">Evt.</param>
	private void HandleAppEvent(AppEvent evt)
	{
		switch (evt.EventType)
		{
			case AppEvent.Type.Open:
				TryTrackAppOpen();
				break;
			case AppEvent.Type.Close:
				TrackCustomEvent("sys.app_close", null);
				break;
		}
	}
	
	public static void TryTrackAppOpen()
	{
		var dict = BuildCommonMetricsDictionary();
		CymetecPlatform.Instance.TrackAppOpen(dict);
	}

	/// <summary>
	/// Build the common dictionary of metrics for an analytics event.
	/// This dictionary contains data on state that is stored by others.
	/// The goal is to ensure that these framework events will automatically
	/// contain all relevant common metric data.
	/// </summary>
	/// <returns>The common dictionary of metrics.</returns>
	public static Dictionary<string, object> BuildCommonMetricsDictionary()
	{
		// Every optional field is added only when its source exists. Any exception thrown partway
		// is logged and swallowed, so callers always get a dictionary, and it may be partly
		// filled.
		Dictionary<string, object> dict = new Dictionary<string, object>();

		// Populate the dictionary with basic Player information.
		try
		{
			if (SingletonGameObject<PlayerPersistenceManager>.Exists)
			{
				if( SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLives != null )
					dict["current_lives"] = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentLives;
				RegionData currentRegion = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
				if (currentRegion != null)
				{
					dict[REGION_KEY] = currentRegion.DataId;
				}

				PlayerGuild playerGuild = SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild;
				if (playerGuild != null && playerGuild.Guild != null && SingletonGameObject<GameManager>.Exists)
				{
					GuildEvent cge = SingletonGameObject<GameManager>.Instance.GuildManager.GetCurrentGuildEvent();
					// A negative CurrentLives is left out of the event rather than reported.
					if (cge != null && cge.CurrentLives >= 0)
					{
						dict["guild_event_lives"] = cge.CurrentLives;
					}
				}
			}

			if (GameStoreData.Instance != null && GameStoreData.Instance.ItemExists(Constants.HardCurrencyItemID))
				dict["hc_balance"] = GameStoreData.Instance.GetHardCurrencyBalance();
			
			if (SingletonGameObject<BoardManager>.Exists && SingletonGameObject<PlayerPersistenceManager>.Exists && SingletonGameObject<GameManager>.Exists)
			{
				// This block assumes CurrentRegion and LastPlayedLevel are non-null. If either is
				// null, the exception skips the storefront and benchmark fields too, because they
				// come after it in the same try block.
				int regionId = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.DataId;
				int levelId = SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.LevelId;
				dict[LEVEL_KEY] = SingletonGameObject<GameManager>.Instance.RegionDataManager.GetDisplayLevelNumber(regionId, levelId).ToString();
				dict[DIFFICULTY_KEY] = SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.Difficulty;
			}

			if (SingletonGameObject<GameManager>.Exists && InAppPurchaseManager.Instance.CurrentStorefront != null)
			{
				dict["storefront_id"] = InAppPurchaseManager.Instance.CurrentStorefront.StorefrontId;
			}
			if (SingletonGameObject<BenchmarkSystem>.Exists)
			{
				dict["benchmark_mode"] = SingletonGameObject<BenchmarkSystem>.Instance.CurrentBenchmarkMode;
			}
		}
		catch (Exception e)
		{
			DebugLog.LogError("Exception building default metrics structure: " + e.ToString());
		}

		return dict;
	}
	
	private void HandleAuthEvent(AuthEvent evt)
	{
		switch (evt.EventType)
		{
		case AuthEvent.Type.CognitoAuthComplete:
			CymetecPlatform.Instance.TrackLogin("cognito");
			break;
		}
	}
	
	/// <summary>
	/// Starts an internal timer to measure game states.
	/// </summary>
	public static void StartProcessTimer (string name)
	{
		// Calling this again with the same name restarts the timer and discards the earlier start
		// time.
		_processTimers [name] = Time.time;
	}

	/// <summary>
	/// If Start was called, stops the internal timer and sends a "timer" event.
	/// </summary>
	public static void StopProcessTimer (string name)
	{
		if (!_processTimers.ContainsKey (name)) {
			DebugLog.LogError ("Attempt to stop unstarted timer: " + name);
			return;
		}
		
		float start = _processTimers [name];
		float end = Time.time;
		// The duration is sent in two forms: raw seconds as a float under "duration", and rounded
		// milliseconds under "milliseconds".
		long milliseconds = (long)Math.Round ((end - start) * 1000, 0, MidpointRounding.AwayFromZero);
		// The entry is removed, so each start pairs with exactly one stop. Stopping a second time
		// logs an error and sends nothing.
		_processTimers.Remove (name);

		Dictionary<string,object> data = new Dictionary<string, object>();
		data["duration"] = end - start;
		data["milliseconds"] = milliseconds;
		data["start_time"] = start;
		data["end_time"] = end;
		data["type"] = name;
		
		TrackCustomEvent("timer", data);
	}

	/// <summary>
	/// Tracks the FTE flow after completing the FTE
	/// </summary>
	/// <param name="step">The completion step</param>
	/// <param name="fteComplete">If set to <c>true</c> user completed fte.</param>
	/// <param name="skipped">If set to <c>true</c> user skipped the fte.</param>
	/// <param name="duration">The time of duration of FTE in seconds.</param>
	public static void TrackFteFlow (int step, bool fteComplete, bool skipped, int duration, Dictionary<string,object> extras)
	{
		CymetecPlatform.Instance.TrackFteFlow(step, fteComplete, skipped, duration, extras);
	}

	/// <summary>
	/// Removes the price currency strings.
	/// </summary>
	/// <returns>The price currency strings.</returns>
	public static string RemoveCurrencyStrings (string price)
	{
		// When the game variables give no symbols, a built-in list is used instead. Each symbol is
		// removed wherever it appears, in list order.
		string[] symbolsToIgnore = SingletonGameObject<GameManager>.Instance.GameVariables.IgnoredCurrencySymbols;
		if(symbolsToIgnore == null || symbolsToIgnore.Length == 0)
		{
			symbolsToIgnore = new string[]
			{
				"RON",
				"EUR",
				"€"
			};
		}

		for(int i = 0; i < symbolsToIgnore.Length; ++i)
		{
			string symbol = symbolsToIgnore[i];
			price = price.Replace(symbol, string.Empty);
		}
		
		return price;
	}

	/// <summary>
	/// Tracks the IAP
	/// </summary>
	/// <param name="success">If set to <c>false</c> transaction field will be set to failed otherwise sucessful.</param>
	/// <param name="error">Error string.</param>
	/// <param name="amountLocal">Amount in local currency.</param>
	/// <param name="amountUs">Amount in US dollars.</param>
	/// <param name="localCurrencyName">Local currency name.</param>
	/// <param name="special">String of any special field deals.</param>
	/// <param name="specialId">Special identifier.</param>
	/// <param name="productId">Product identifier.</param>
	/// <param name="paymentId">Transaction identifier.</param>
	/// <param name="context">Context of the transaction (string)</param>
	public static void TrackPayment (
		bool success, string error,
		int amountLocal, int amountUs,
		string localCurrencyName,
		string special, string specialId,
		string productId, string paymentId,
		string context, params object[] extras)
	{
		// The product id is passed as both the SKU and the bundle id.
		string sku = productId;
		string bundle_id = productId;
		if(extras == null) { 
			extras = new object[]{};
		}

		CymetecPlatform.Instance.TrackPayment(
			success,error,
			amountLocal,amountUs,
			localCurrencyName,
			special,specialId,
			sku,bundle_id,
			paymentId,
			context,extras);
	}

	/// <summary>
	/// Tracks the game transaction of all resources acquired and consumed from a storefront bundle
	/// </summary>
	/// <param name="transactionType">The server transaction type (ex: PURCHASE_HC_BUNDLE, etc...)</param>
	/// <param name="description">Description</param>
	/// <param name="transactionId">Transaction id</param>
	/// <param name="bundleId">The storefront bundle ID</param>
	/// <param name="quantity">Quantity</param>
	/// <param name="remaining">Remaining.</param>
	public static void TrackGameTransaction (string transactionType, string description, string transactionId, string bundleId, int quantity, int remaining)
	{
		var dict = AnalyticsManager.BuildCommonMetricsDictionary();
		dict["balance"] = remaining;

		var costs = GameStoreUtils.GetCostMapForBundleId(bundleId);
		// Costs are reported before rewards, and both passes share the same dict. The "balance"
		// set above is overwritten per item inside ReportTransactionMap.
		ReportTransactionMap(transactionType, transactionId, bundleId, true, costs, dict);

		var rewards = GameStoreUtils.GetRewardMapForBundleId(bundleId);
		ReportTransactionMap(transactionType, transactionId, bundleId, false, rewards, dict);
	}

	static string GetItemCategory(string item)
	{
		// The reason these end up being mutually exclusive is that a resource can't be a booster and can't be a character by definition.
		if (item == Constants.HardCurrencyItemID)
		{
			return Constants.HardCurrencyItemID;
		}
		// Enum.IsDefined is case-sensitive and matches names exactly, so the item id must spell a
		// BoosterType name exactly.
		if (Enum.IsDefined(typeof(BoosterType), item))
		{
			return "booster";
		}
		if (SingletonGameObject<GameManager>.Instance.DisplayInventoryManager.ItemHasTag(item, InventoryItem.Tag.CHARACTER) || GameStoreUtils.IsItemCharacterAbility(item) || GameStoreUtils.IsItemCharacterToken(item))
		{
			return "character";
		}
		// I'm specifically ignoring gifts because they'll never show up here.
		return "resource";
	}
	
	/// <summary>
	/// Tracks a game transaction where money was spend to get a map of goods
	/// </summary>
	/// <param name="transactionType">The server transaction type (ex: PURCHASE_HC_BUNDLE, etc...)</param>
	/// <param name="transactionId">Transaction id</param>
	/// <param name="itemId">The in-game resource/booster/item/etc ID</param>
	/// <param name="negateQuantity">If set to <c>true</c> negates the quantity.  Use for costs contained in the map.</param>
	/// <param name="map">Map of quantities contained in this transaction</param>
	public static void ReportTransactionMap(string transactionType, string transactionId, string itemId, bool negateQuantity, Dictionary<string, int> map, Dictionary<string, object> extras)
	{
		if (map == null)
			return;
		
		// Simple foreach cause we don't know the age of the unity language compatibility libs
		foreach (KeyValuePair<string, int> kvp in map)
		{
			// The extras dictionary is changed in place on every item, so the caller's dictionary
			// ends up holding the last item's balance and category.
			extras["balance"] = GameStoreData.Instance.GetItemBalance(kvp.Key);
			// With negation on, costs are sent as negative quantities and rewards as positive
			// ones, e.g. a cost of 50 is sent as -50.
			int value = negateQuantity ? -kvp.Value : kvp.Value;
			string itemCategory = GetItemCategory(kvp.Key);
			extras["itemcategory"] = itemCategory;
			CymetecPlatform.Instance.TrackGameTransaction(transactionType, itemId, transactionId, kvp.Key, value, CymetecPlatform.Flatten(extras));
		}
	}
	
	/// <summary>
	/// Tracks the incentivized ad transaction.
	/// </summary>
	/// <param name="transactionId">Transaction id (transaction id)</param>
	/// <param name="placement">Description of placement inside the game (button_name, etc...) </param>
	/// <param name="currencyAmount">Amount of rewarded currency.</param>
	/// <param name="context">Context in which the video played.</param>
	public static void TrackIncentivizedAdTransaction(string transactionId, RewardedVideoPlacement placement, int currencyAmount, string context)
	{
		// Placements that have no matching item id are reported under the placement's enum name.
		string item = placement.ToString();
		switch (placement)
		{
			case RewardedVideoPlacement.HardCurrency:
				item = Constants.HardCurrencyItemID;
				break;
			case RewardedVideoPlacement.SingleBreaker:
				item = Constants.SingleBreakerItemId;
				break;
			default:
				break;
		}
		var dict = AnalyticsManager.BuildCommonMetricsDictionary();
		CymetecPlatform.Instance.TrackGameTransaction("incentivized_ad", context, transactionId, item, currencyAmount, CymetecPlatform.Flatten(dict));

	}

	/// <summary>
	/// Track for regular UI Events in game across client, sends the named fields dictionary to experiments and as a "ui_event" custom event
	/// </summary>
	public static void TrackUIEvent (string eventName, Dictionary<string,object> dict)
	{
		if (dict == null) {
			DebugLog.LogError ("UI Event must have fields dict");
			return;
		}
		
		CymetecPlatform.Instance.experimentsService.TrackCustomEvent(eventName, dict);
		// The marketing flag is false, so UI events go only to analytics. The same dict is also
		// passed to experiments, without the common metrics added.
		TrackCustomEvent("ui_event", dict, false);
	}

	public static void TrackCustomEvent(string eventName, Dictionary<string,object> dict = null, bool trackMarketing = true)
	{
		// A null dict is replaced with the common metrics. A dict the caller supplies is sent as
		// given, with nothing merged into it.
		if (dict == null)
		{
			dict = AnalyticsManager.BuildCommonMetricsDictionary();
		}
		CymetecPlatform.Instance.TrackCustomEvent(eventName, dict, trackMarketing);
	}
	
	/// <summary>
	/// Tracks the commodities an idle mode server call granted, each as a game transaction, and
	/// returns the transaction id the other idle events name.
	/// </summary>
	public static string TrackIdleTransaction(string transactionType, string description, Pantheon.Common.Modules.Idle.IdleStatusAndTransactionResponse data)
	{
		string transactionId = TransactionResult.GetRandomID();
		var dict = AnalyticsManager.BuildCommonMetricsDictionary();
		if (data != null && data.Transaction != null && data.Transaction.Adjustments != null && data.Transaction.Adjustments.Adjustments != null)
		{
			foreach (var adjustment in data.Transaction.Adjustments.Adjustments)
			{
				CymetecPlatform.Instance.TrackGameTransaction(transactionType, description, transactionId, adjustment.CommodityKey, adjustment.Quantity, CymetecPlatform.Flatten(dict));
			}
		}
		return transactionId;
	}

	public static void TrackIdleOpenChest(string chestId, string transactionId)
	{
		TrackIdleEvent("idle_open_chest", "chest", chestId, "transaction_id", transactionId);
	}

	public static void TrackIdleRandomDrop(string transactionId, int life, int hardCurrency)
	{
		TrackIdleEvent("idle_random_drop", "transaction_id", transactionId, "life", life, "hard_currency", hardCurrency);
	}

	public static void TrackIdleUpgradeCharacter(IdleRunner runner, string transactionId)
	{
		TrackIdleEvent("idle_upgrade_character", "character", runner.ID, "level", runner.Level + 1, "transaction_id", transactionId);
	}

	public static void TrackIdleHelp()
	{
		TrackIdleEvent("idle_help");
	}

	public static void TrackIdleStart()
	{
		TrackIdleEvent("idle_start");
	}

	public static void TrackIdleSessionComplete(int coinsPassive, int coinsManual, int coinsOffline)
	{
		TrackIdleEvent("idle_session_complete", "coins_passive", coinsPassive, "coins_manual", coinsManual, "coins_offline", coinsOffline);
	}

	/// <summary>
	/// A custom event with the common metrics and the given name and value pairs.
	/// </summary>
	private static void TrackIdleEvent(string eventName, params object[] fields)
	{
		var dict = AnalyticsManager.BuildCommonMetricsDictionary();
		for (int i = 0; i + 1 < fields.Length; i += 2)
		{
			dict[(string)fields[i]] = fields[i + 1];
		}
		TrackCustomEvent(eventName, dict);
	}

	public static void TrackLevelEnd(string levelID, string outcome, Dictionary<string, object> levelStats)
	{
		levelStats["outcome"] = outcome;
		TrackCustomEvent("gameplay_level_end", levelStats);
	}

	/// <summary>
	/// Tracks HTTP requests with all the relevant fields we can use to debug network connectivity across the game
	/// </summary>
	/// <param name="response">Response returned from HTTP (Possibly null on fatal error)</param>
	/// <param name="result">TransactionResult containing error codes</param>
	/// <param name="request">HTTP request (always non null)</param>
	public static void TrackNetworkTransaction(TransactionResult result, HTTPRequest request, HTTPResponse response)
	{
		// Only requests that can carry a body are tracked. GET and HEAD return before any work is
		// done.
		if (request.MethodType == HTTPMethods.Get || request.MethodType == HTTPMethods.Head)
		{
			return;
		}

		var dict = AnalyticsManager.BuildCommonMetricsDictionary();
		dict["http_status"] = result.StatusCode;
		dict["successful"] = result.Successful;
		
		dict["path"] = request.Uri.LocalPath;
		var locations = request.Uri.LocalPath.Split('/');
		// Splitting a path that starts with '/' leaves an empty first segment, which is skipped,
		// so numbering starts at path_1; "/a/b" gives path_1=a and path_2=b.
		for (int i = 0; i < locations.Length; i++)
		{
			if (string.IsNullOrEmpty(locations[i])) { continue; }
			dict["path_" + i] = locations[i];
		}
		
		// body 
		dict["http_method"] = request.MethodType.ToString();
		dict["body_data_exists"] = false;
		if (request.RawData != null)
		{
			dict["body_data_exists"] = true;
			dict["body_data_valid_json"] = false;
			string jsonStr = Encoding.UTF8.GetString(request.RawData);
			try
			{
				// A body that deserializes to null, such as the text "null", makes the foreach
				// throw. That failure also ends in the body_text fallback.
				Dictionary<string, object> dserialized = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonStr);
				foreach (var kvp in dserialized)
				{
					// A JSON null value makes ToString throw. The catch then sends the raw body
					// text, and the data_ keys written before the failure stay in the dict.
					dict["data_" + kvp.Key] = kvp.Value.ToString();
				}
				dict["body_data_valid_json"] = true;
			}
			catch (Exception)
			{
				dict["body_text"] = jsonStr;
			}
		}
		
		AnalyticsManager.TrackCustomEvent("network_transaction", dict);
	}
#endregion
}
