using System;
using System.Collections.Generic;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Newtonsoft.Json;

/// <summary>
/// The player's live events from the transaction server: the current ladder event with its
/// checkpoint and winners, and the current progress event. Each fetch raises its update event.
/// </summary>
public class PlayerEventsManager : SingletonGameObject<PlayerEventsManager>
{
    public PlayerLadderEvent CurrentLadderEvent { get; private set; }

    public PlayerProgressEvent CurrentProgressEvent { get; private set; }

    /// <summary>
    /// The display number of the level a player must have completed to enter a ladder event; set
    /// from the experiment variables.
    /// </summary>
    public int LadderEventMinLevelRequired { get; private set; }

    public void SetLadderEventMinLevelRequired(string minLevel)
    {
        int level;
        if (int.TryParse(minLevel, out level))
        {
            LadderEventMinLevelRequired = level;
        }
    }

    /// <summary>
    /// An empty reply means no ladder event runs; a running one has its winners fetched next.
    /// </summary>
    public void FetchCurrentLadderEvent()
    {
        PlayerTransactionManager.Instance.FetchCurrentLadderEvent((TransactionResult result) =>
        {
            if (!OnResult(result, "FetchCurrentLadderEvent"))
            {
                return;
            }

            CurrentLadderEvent = string.IsNullOrEmpty(result.Data) ? null : JsonConvert.DeserializeObject<PlayerLadderEvent>(result.Data);
            Events.Instance.Raise(new LadderEventUpdatedEvent());

            if (CurrentLadderEvent != null)
            {
                FetchLadderEventWinners();
            }
        });
    }

    public void FetchCurrentLadderEventCheckpoint(Action onSuccess = null, Action onFailed = null)
    {
        if (CurrentLadderEvent == null)
        {
            if (onFailed != null)
            {
                onFailed();
            }
            return;
        }

        PlayerTransactionManager.Instance.FetchLadderEventCheckpoint(CurrentLadderEvent.Id, (TransactionResult result) =>
        {
            if (!OnResult(result, "FetchLadderEventCheckpoint"))
            {
                if (onFailed != null)
                {
                    onFailed();
                }
                return;
            }

            var checkpoint = JsonConvert.DeserializeAnonymousType(result.Data, new { levelId = 0 });
            SetLadderEventCheckpoint(checkpoint == null ? 0 : checkpoint.levelId);

            if (onSuccess != null)
            {
                onSuccess();
            }
        });
    }

    /// <summary>
    /// Kept locally; the server sets its own when the level is reported.
    /// </summary>
    public void SetLadderEventCheckpoint(int levelId)
    {
        if (CurrentLadderEvent == null)
        {
            return;
        }

        CurrentLadderEvent.CheckpointLevelId = levelId;
        Events.Instance.Raise(new LadderEventUpdatedEvent());
    }

    /// <summary>
    /// A new attempt starts the run again, locally and on the server.
    /// </summary>
    public void ResetLadderEventCheckpoint()
    {
        if (CurrentLadderEvent == null)
        {
            return;
        }

        SetLadderEventCheckpoint(0);
        PlayerTransactionManager.Instance.ResetLadderEventCheckpoint(CurrentLadderEvent.Id, (TransactionResult result) => OnResult(result, "ResetLadderEventCheckpoint"));
    }

    private void FetchLadderEventWinners()
    {
        PlayerTransactionManager.Instance.FetchLadderEventWinners(CurrentLadderEvent.Id, (TransactionResult result) =>
        {
            if (!OnResult(result, "FetchLadderEventWinners"))
            {
                return;
            }

            Events.Instance.Raise(new LadderEventWinnersUpdateEvent
            {
                WinnerInfoList = JsonConvert.DeserializeObject<List<LadderEventWinnersUpdateEvent.WinnerInfo>>(result.Data) ?? new List<LadderEventWinnersUpdateEvent.WinnerInfo>()
            });
        });
    }

    /// <summary>
    /// An empty reply means no progress event runs.
    /// </summary>
    public void RefreshProgressEvent()
    {
        PlayerTransactionManager.Instance.RefreshProgressEvent((TransactionResult result) =>
        {
            if (!OnResult(result, "RefreshProgressEvent"))
            {
                return;
            }

            CurrentProgressEvent = string.IsNullOrEmpty(result.Data) ? null : JsonConvert.DeserializeObject<PlayerProgressEvent>(result.Data);
            Events.Instance.Raise(new ProgressEventUpdatedEvent());
        });
    }

    private static bool OnResult(TransactionResult result, string context)
    {
        if (result.Successful)
        {
            return true;
        }

        DebugLog.LogError("Error in " + context + ". Status: " + result.StatusCode + " - Message: " + result.Data);
        Events.Instance.Raise(new TransactionErrorEvent(context));
        return false;
    }
}
