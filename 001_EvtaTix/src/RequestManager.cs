/*
 * Wraps server calls for puzzles, Temple of Champions puzzles, tutorials, inventory and the Idle
 * module. Each method gets a request factory from the service locator and builds a request with a
 * completion lambda. It then hands that request to NetworkService's queue. The lambda checks the
 * response's error before passing data on, so a caller's callback runs only on success. Failures
 * in the puzzle and ToC calls are also broadcast as a TransactionErrorEvent, while inventory,
 * tutorial and Idle failures are only logged.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Constants;
using EvtaTix.Utilities;
using TorneVik.Client.Services;
using TorneVik.Common;
using Pantheon.Common.Modules.Puzzles;
using Pantheon.Common.Modules.Puzzles.Game;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response;
using Pantheon.Common.Modules.Idle;
using Pantheon.Common.Modules.Idle.Rewards;
using Pantheon.Common.Modules.Tutorials;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class RequestManager
{
	/// <summary>
	/// Tag placed in the TransactionErrorEvent when StartPuzzle fails. Being public, it lets
	/// handlers of that event match a failed start without repeating the literal.
	/// </summary>
	public const string START_PUZZLE_ERROR_MSG = "StartPuzzle";
	/// <summary>
	/// Temple of Champions counterpart of the tag above, used only by StartPuzzleToC.
	/// </summary>
	public const string START_PUZZLE_TOC_ERROR_MSG = "StartPuzzleToC";
	
	/// <summary>
	/// Static, unlike the puzzle methods, and goes through InventoryService rather than the request
	/// factory. On error it only logs through Unity's Debug and returns without calling callback or
	/// raising an event, so a caller waiting on callback gets no signal of failure.
	/// </summary>
	public static void UpdateInventory(Action callback = null)
	{
		var inventoryService = CommonServiceFactory.GetService<InventoryService>();
		var request = inventoryService.UpdateInventory(error =>
		{
			if (error != null)
			{
				Debug.LogError($"UpdateInventory error {error.ToString()}");
				return;
			}
			if (callback != null)
				callback();
		});
		// The request object is only built above; queuing it here is the step that hands it to the
		// network layer.
		NetworkService.QueueNetworkRequest(request);
	}

	/// <summary>
	/// A null callback is allowed: the request still runs and failures are still reported, but the
	/// config data on success is dropped.
	/// </summary>
	public void GetPuzzleConfig(Action<PuzzleConfigResponse> callback = null)
	{
		var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetPuzzleConfig(result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error getting puzzle progress: " + result.Error);
				// Raises a TransactionErrorEvent tagged with the method name so code outside this
				// class can react to the failure; the callback is not called in that case.
				Events.Instance.Raise(new TransactionErrorEvent("GetPuzzleConfig"));
				return;
			}

			if (callback != null)
				callback(result.Data);
		});
		NetworkService.QueueNetworkRequest(req);
	}

	public void GetPuzzleProgress(Action<PuzzleProgressDto> callback = null)
	{
		var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetPuzzleProgress(result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error getting puzzle progress: " + result.Error);
				// The event tag repeats the method name, which is how listeners tell one failing
				// call from another.
				Events.Instance.Raise(new TransactionErrorEvent("GetPuzzleProgress"));
				return;
			}

			if (callback != null)
				callback(result.Data);
		});
		NetworkService.QueueNetworkRequest(req);
	}
	
	/// <summary>
	/// The success callback takes no arguments, so a caller learns only that the start succeeded,
	/// not any returned data.
	/// </summary>
	public void StartPuzzle(string locationId, int puzzleIndex, string locationMetaId, List<string> preLevelBoosters, Action callback = null)
	{
		var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().StartPuzzle(locationId, puzzleIndex, locationMetaId, preLevelBoosters, result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error starting puzzle: " + result.Error);
				// Unlike most puzzle failures, this event carries result.Error as well as the tag,
				// letting listeners see why the start failed.
				Events.Instance.Raise(new TransactionErrorEvent(START_PUZZLE_ERROR_MSG, result.Error));
				return;
			}

			if (callback != null)
			{
				callback();
			}
		});
		NetworkService.QueueNetworkRequest(req);
	}

	/// <summary>
	/// The booster is sent as a string along with the location and puzzle index; on success the
	/// callback gets no data.
	/// </summary>
	public void UseInLevelBooster(string locationId, int puzzleIndex, string booster, Action callback = null)
	{
		var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().UseInLevelBooster(locationId, puzzleIndex, booster, result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error using in level booster: " + result.Error);
				Events.Instance.Raise(new TransactionErrorEvent("UseInLevelBooster"));
				return;
			}

			if (callback != null)
			{
				callback();
			}
		});
		NetworkService.QueueNetworkRequest(req);
	}

	public void ExtendPuzzle(string locationId, int puzzleIndex, bool useFreeRetry, Action<PuzzleProgressDto> callback = null)
	{
		var request = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ExtendPuzzle(locationId, puzzleIndex, useFreeRetry, result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error extending puzzle: " + result.Error);
				Events.Instance.Raise(new TransactionErrorEvent("ExtendPuzzle"));
				return;
			}

			// Passes the whole result object to the callback, not result.Data as the other methods
			// do.
			if (callback != null)
				callback(result);
		});
		NetworkService.QueueNetworkRequest(request);
	}

	/// <summary>
	/// EndLevelResponse is fully qualified because both the Puzzles.Game and
	/// TempleOfChampions.Response namespaces are imported and each declares a type with that name;
	/// EndPuzzleToC uses the other one.
	/// </summary>
	public void EndPuzzle(string locationId, int puzzleIndex, bool won, int starsEarned, string moves, Action<Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse> callback = null)
	{
		var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().EndPuzzle(locationId, puzzleIndex, won, starsEarned, moves, result =>
		{
			if (result.Error != null)
			{
				DebugLog.LogError("Error ending puzzle: " + result.Error);
				Events.Instance.Raise(new TransactionErrorEvent("EndPuzzle"));
				return;
			}

			if (callback != null)
				callback(result.Data);
		});
		NetworkService.QueueNetworkRequest(req);
	}

  /* =================================================================================
   * == ToC
   * =================================================================================
  */
    public void GetConfigToC(Action<ConfigResponse> callback = null)
	{
        // Same shape as GetPuzzleConfig, but it returns the ToC config response type and raises
        // its own tag on failure.
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetConfigToC(result =>
        {
            if (result.Error != null)
            {
                DebugLog.LogError("Error getting toc config: " + result.Error);
                Events.Instance.Raise(new TransactionErrorEvent("GetConfigToC"));
                return;
            }

            if (callback != null)
                callback(result.Data);
        });
        NetworkService.QueueNetworkRequest(req);
	}
    public void GetPuzzleProgressToC(Action<PuzzleProgressResponse> callback = null)
    {
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetPuzzleProgressToC(result =>
        {
            if (result.Error != null)
            {
                DebugLog.LogError("Error getting puzzle progress toc: " + result.Error);
                Events.Instance.Raise(new TransactionErrorEvent("GetPuzzleProgressToC"));
                return;
            }

            if (callback != null)
                callback(result.Data);
        });
        NetworkService.QueueNetworkRequest(req);
    }
    /// <summary>
    /// ToC requests identify a puzzle by index only; there is no location id or meta id as in
    /// StartPuzzle.
    /// </summary>
    public void StartPuzzleToC(int puzzleIndex, List<string> preLevelBoosters, Action callback = null)
    {
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().StartPuzzleToC(puzzleIndex, preLevelBoosters, result =>
        {
            if (result.Error != null)
            {
                // No log line here, unlike the other failures; the error reaches only listeners of
                // the event, which get both the tag and result.Error.
                Events.Instance.Raise(new TransactionErrorEvent(START_PUZZLE_TOC_ERROR_MSG, result.Error));
                return;
            }
            
            if (callback != null)
            {
                callback();
            }
        });
        NetworkService.QueueNetworkRequest(req);
    }
    public void UseInLevelBoosterToC(int puzzleIndex, string booster, Action callback = null)
    {
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().UseInLevelBoosterToC(puzzleIndex, booster, result =>
        {
            if (result.Error != null)
            {
                DebugLog.LogError("Error using in level booster toc: " + result.Error);
                Events.Instance.Raise(new TransactionErrorEvent("UseInLevelBoosterToC"));
                return;
            }

            if (callback != null)
            {
                callback();
            }
        });
        NetworkService.QueueNetworkRequest(req);
    }
    /// <summary>
    /// Unlike ExtendPuzzle, this passes result.Data to the callback.
    /// </summary>
    public void ExtendPuzzleToC(int puzzleIndex, bool useFreeRetry, Action<PuzzleProgressResponse> callback = null)
    {
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ExtendPuzzleToC(puzzleIndex, useFreeRetry, result =>
        {
            if (result.Error != null)
            {
                DebugLog.LogError("Error extending puzzle toc: " + result.Error);
                Events.Instance.Raise(new TransactionErrorEvent("ExtendPuzzleToC"));
                return;
            }

            if (callback != null)
                callback(result.Data);
        });
        NetworkService.QueueNetworkRequest(req);
    }
	/// <summary>
	/// Here EndLevelResponse is the Temple of Champions type, distinct from the one EndPuzzle
	/// returns.
	/// </summary>
	public void EndPuzzleToC(int puzzleIndex, bool won, int starsEarned, string moves, Action<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse> callback = null)
	{
        var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().EndPuzzleToC(puzzleIndex, won, starsEarned, moves, result =>
        {
            if (result.Error != null)
            {
                DebugLog.LogError("Error ending puzzle toc: " + result.Error);
                Events.Instance.Raise(new TransactionErrorEvent("EndPuzzleToC"));
                return;
            }

            if (callback != null)
                callback(result.Data);
        });
        NetworkService.QueueNetworkRequest(req);
	}

    /// <summary>
    /// Tutorial calls log failures but raise no TransactionErrorEvent. A response with null Data is
    /// also treated as a failure, so the callback only ever receives a non-null
    /// TutorialCompleteDto.
    /// </summary>
    public void GetFinishedTutorial(global::System.Action<TutorialCompleteDto> callback = null)
    {
        var request = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetFinishedTutorial(response =>
        {
            if (response.Error != null)
            {
                DebugLog.LogError("Failed to get finished tutorial from server: " + response.Error);
                return;
            }
            // Data is checked even after a null Error because the callback expects a usable
            // object, and a null would otherwise be passed straight to it.
            if (response.Data == null)
            {
                DebugLog.LogError("Got null data for updating finished tutorial");
                return;
            }
            if (callback != null)
                callback(response.Data);
        });
        NetworkService.QueueNetworkRequest(request);
    }

    /// <summary>
    /// Takes no callback: the lambda only logs errors or null data, so callers cannot tell when or
    /// whether the server stored the list.
    /// </summary>
    public void SetFinishedTutorial(List<int> finishedTuts)
    {
        var request = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().SetFinishedTutorial(finishedTuts, response =>
        {
            if (response.Error != null)
            {
                DebugLog.LogError("Failed to update finished tutorial on server: " + response.Error);
                return;
            }
            if (response.Data == null)
            {
                DebugLog.LogError("Got null data for updating finished tutorial");
                return;
            }
        });
        NetworkService.QueueNetworkRequest(request);
    }

    /// <summary>
    /// Same shape as SetFinishedTutorial: it logs a failure or null data and does nothing else.
    /// </summary>
    public void ClearAllTutorial()
    {
        var request = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ClearFinishedTutorial(response =>
        {
            if (response.Error != null)
            {
                DebugLog.LogError("Failed to clear tutorial on server: " + response.Error);
                return;
            }
            if (response.Data == null)
            {
                DebugLog.LogError("Got null data for clearing finished tutorial");
                return;
            }
        });
        NetworkService.QueueNetworkRequest(request);
    }

    /* =================================================================================
     * == Idle
     * =================================================================================
    */
    public static class Idle
    {
        #region Actions

        /// <summary>
        /// Every Idle action passes its response to CheckResponse with a short tag that appears
        /// only in log messages.
        /// </summary>
        public static void GetConfig(Action<IdleConfigResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetIdleConfig(response =>
                CheckResponse("get idle config", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        public static void GetUserStatus(Action<IdleUserStatusResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().GetIdleUserStatus(response =>
                CheckResponse("get idle user status", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        /// <summary>
        /// coinsTapped goes to the server as given; nothing here checks its range or sign.
        /// </summary>
        public static void ClaimCoinsTapped(int coinsTapped, Action<IdleUserStatusResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ClaimIdleCoinsTapped(coinsTapped, response =>
                CheckResponse("claim idle coins tapped", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        public static void CheckIn(Action<IdleUserStatusResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().DoIdleCheckIn(response =>
                CheckResponse("idle check in", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        public static void CollectChest(Action<IdleStatusAndTransactionResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().CollectIdleChest(response =>
                CheckResponse("collect idle chest", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        public static void ResetChest(Action<IdleUserStatusResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ResetIdleChest(response =>
                CheckResponse("reset idle chest", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        /// <summary>
        /// life and hardCurrency are forwarded unchanged; the response combines user status with
        /// transaction data.
        /// </summary>
        public static void ClaimRandomRewards(int life, int hardCurrency, Action<IdleStatusAndTransactionResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>()
                .ClaimIdleRandomRewards(life, hardCurrency, response =>
                CheckResponse("claim random idle rewards", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        public static void ClaimRunnerLevel(string runnerId, Action<IdleUserStatusResponse> callback = null)
        {
            var req = CommonServiceFactory.GetService<PantheonNetworkRequestFactory>().ClaimIdleRunnerLevel(runnerId, response =>
                CheckResponse("claim idle runner level", response, callback));
            NetworkService.QueueNetworkRequest(req);
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Shared success gate for the Idle calls. A non-null Error or null Data logs with the tag
        /// and stops, and only otherwise is the callback given Data. For example, a failed "reset
        /// idle chest" response logs "'reset idle chest' failed on server: " followed by the error,
        /// and the callback never runs. No TransactionErrorEvent is raised here.
        /// </summary>
        private static void CheckResponse<T>(string tag, Response<T> response, Action<T> callback)
        {
            if (response.Error != null)
            {
                DebugLog.LogError("'"+tag+"' failed on server: "+response.Error);
                return;
            }

            // Null Data is logged separately from a server error, so the log shows which of the
            // two checks stopped the call.
            if (response.Data == null)
            {
                DebugLog.LogError("'" + tag + "' got null data");
                return;
            }
            if (callback != null)
                callback(response.Data);
        }

        #endregion
    }
}
