/*
 * Holds the latest config and puzzle progress responses for the Temple of Champions event. It
 * raises TempleOfChampionsDataUpdatedEvent on every update, and its getters derive the puzzle
 * index, round and display number from them. Timing checks compare the approximate server time
 * with the config's start and end dates. Background assets load from the "locationtoc" bundle once
 * downloadable content is ready. Only IsPuzzleActive, the date getters and GetTimeLeft handle
 * missing responses; the other getters need both updates to have arrived.
 */
using System;
using UnityEngine;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response;
using System.Collections.Generic;
using TorneVik.Client.Services;
using TorneVik.Common;
using Pantheon;


public class TempleOfChampionsDataManager
{
    private ConfigResponse _config;
    private PuzzleProgressResponse _puzzleProgress;

    public TempleOfChampionsDataManager()
    {

    }
    /// <summary>
    /// Raises the event on every call, even if the config has not changed.
    /// </summary>
    public void UpdateConfig(ConfigResponse config)
    {
        _config = config;
        Events.Instance.Raise(new TempleOfChampionsDataUpdatedEvent());
    }

    public void UpdatePuzzleProgress(PuzzleProgressResponse puzzleProgress)
    {
        _puzzleProgress = puzzleProgress;
        Events.Instance.Raise(new TempleOfChampionsDataUpdatedEvent());
    }

    public int GetExtraMovesUsed()
    {
        return _puzzleProgress.ExtraMovesUsed;
    }

    public List<string> GetPreLevelBoosters()
    {
        return _puzzleProgress.PreloadBoosters;
    }

    /// <summary>
    /// Returns false before the first progress update instead of throwing.
    /// </summary>
    public bool IsPuzzleActive()
    {
        return _puzzleProgress != null && _puzzleProgress.IsAccessible && _puzzleProgress.Active;
    }

    /// <summary>
    /// The progress PuzzleId is used as the key into the config's Puzzles.
    /// </summary>
    public Pantheon.Common.Modules.Puzzles.PuzzleDto GetCurrentPuzzle()
    {
        return _config.Puzzles[_puzzleProgress.PuzzleId];
    }

    public string GetCurrentPuzzleId()
    {
        return GetCurrentPuzzle().ContentItem;
    }

    public int GetCurrentPuzzleIndex()
    {
        return _puzzleProgress.PuzzleId;
    }

    public int GetRoundsCompleted()
    {
        return _puzzleProgress.RoundsCompleted;
    }

    /// <summary>
    /// The display number is 1-based, so zero completed rounds shows puzzle 1.
    /// </summary>
    public int GetPuzzleDisplayNumber()
    {
        return _puzzleProgress.RoundsCompleted + 1;
    }

    /// <summary>
    /// Integer division: with 4 puzzles and 9 rounds completed, 9 / 4 gives round 2. An empty
    /// Puzzles collection makes this divide by zero.
    /// </summary>
    public int GetCurrentRound()
    {
        return _puzzleProgress.RoundsCompleted / _config.Puzzles.Count;
    }

    public DateTime? GetStartDate()
    {
        return _config?.StartDate;
    }

    public DateTime? GetEndDate()
    {
        return _config?.EndDate;
    }

    /// <summary>
    /// Goes negative once the end date has passed. It returns zero when there is no config or no
    /// end date.
    /// </summary>
    public TimeSpan GetTimeLeft()
    {
        DateTime serverTime = (DateTime)NetworkService.ApproximateServerTime;
        DateTime? endDate = GetEndDate();
        return endDate == null ? TimeSpan.Zero : endDate.Value - serverTime;
    }

    /// <summary>
    /// Running needs access, a known start date that has been reached, and no expiry. A missing
    /// start date counts as not running.
    /// </summary>
    public bool IsRunning()
    {
        DateTime serverTime = (DateTime)NetworkService.ApproximateServerTime;
        DateTime? startDate = GetStartDate();
        return _puzzleProgress.IsAccessible && startDate.HasValue && serverTime >= startDate.Value && !HasExpired();
    }
    /// <summary>
    /// Evaluates as not accessible, OR end date known and passed. So losing access counts as
    /// expired whatever the dates are, and an accessible event with no end date never expires.
    /// </summary>
    public bool HasExpired()
    {
        DateTime serverTime = (DateTime)NetworkService.ApproximateServerTime;
        DateTime? endDate = GetEndDate();
        return !_puzzleProgress.IsAccessible || endDate.HasValue && serverTime > endDate.Value;
    }

    /// <summary>
    /// Always returns null; the loaded object arrives only through the callback. If content is
    /// ready, the load starts at once. Otherwise the handler waits for
    /// DownloadableContentReadyEvent and unregisters itself on first delivery, so the load starts
    /// once. The handler variable is declared before assignment so the lambda can refer to itself.
    /// </summary>
    public GameObject GetLocationBG(Action<GameObject> callback = null)
    {
        DownloadableContentService dlc = CommonServiceFactory.GetService<DownloadableContentService>();

        if (dlc.IsContentReady)
        {
            GetLocationBGFromDLC(dlc, "locationtoc", callback);
        }
        else
        {
            IDomainEventHandler handler = null;
            handler = DomainEvents.RegisterDomainEventHandler<DownloadableContentReadyEvent>(evt =>
            {
                DomainEvents.UnregisterDomainEventHandler(handler);

                GetLocationBGFromDLC(dlc, "locationtoc", callback);
            });
        }

        return null;
    }

    /// <summary>
    /// Follows the same ready-or-wait flow as GetLocationBG, but loads the "boardbg" sprite and
    /// also always returns null.
    /// </summary>
    public Sprite GetBoardBG(Action<Sprite> callback = null)
    {
        DownloadableContentService dlc = CommonServiceFactory.GetService<DownloadableContentService>();

        if (dlc.IsContentReady)
        {
            GetBoardBGFromDLC(dlc, "locationtoc", callback);
        }
        else
        {
            IDomainEventHandler handler = null;
            handler = DomainEvents.RegisterDomainEventHandler<DownloadableContentReadyEvent>(evt =>
            {
                DomainEvents.UnregisterDomainEventHandler(handler);

                GetBoardBGFromDLC(dlc, "locationtoc", callback);
            });
        }

        return null;
    }

    /// <summary>
    /// The callback is skipped when null, so calling with the default null callback is allowed.
    /// </summary>
    private void GetLocationBGFromDLC(DownloadableContentService dlc, string bundleId, Action<GameObject> callback)
    {
        CommonServiceFactory.GetService<IAssetBundleManager>().LoadAsset<GameObject>(bundleId, "locbg", (texture) =>
        {
            if (callback != null) callback(texture);
        }, AssetBundleLoadStrategy.LoadAllAssets);
    }

    private void GetBoardBGFromDLC(DownloadableContentService dlc, string bundleId, Action<Sprite> callback)
    {
        CommonServiceFactory.GetService<IAssetBundleManager>().LoadAsset<Sprite>(bundleId, "boardbg", (texture) => 
        {
            if (callback != null) callback(texture);
        }, AssetBundleLoadStrategy.LoadAllAssets);
    }
}
