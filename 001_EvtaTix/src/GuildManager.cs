/*
 * Wraps GuildTransactionManager calls for the player's guild: each call passes a callback that, on
 * success, updates the state kept here or in PlayerPersistenceManager and raises an event, and on
 * failure logs the error. GetPlayerGuild, JoinGuild, QuitGuild, DeleteGuild and
 * RequestRefillLivesBundle also raise TransactionErrorEvent on failure. Joining fetches the
 * player's guild again instead of reading the join reply. Fetching the current guild event goes on
 * to fetch that event's lives when one is running. Clearing the guild, from QuitGuild, DeleteGuild
 * or an empty GetPlayerGuild reply, goes through SetPlayerGuild, which also drops the cached
 * members and event.
 */
using System;
using System.Collections.Generic;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Newtonsoft.Json;

/// <summary>
/// The player's guild as the transaction server keeps it: which guild the player is in (raising
/// GuildSetEvent or GuildUnsetEvent), its members, the current guild event and that event's lives.
/// </summary>
public class GuildManager
{
    /// <summary>
    /// The creator id of messages the guild system posts itself.
    /// </summary>
    public const string GUILD_SYSTEM_MESSAGE = "SYSTEM";

    private GuildEvent _currentGuildEvent;

    /// <summary>
    /// The level a player must have completed to join guilds; set from the experiment variables.
    /// </summary>
    public int OpenGuildsAtLevelId { get; set; }

    private List<GuildMember> _guildMembers = new List<GuildMember>();

    public bool CanPlayerParticipateInGuilds
    {
        get
        {
            // Guilds are open when the feature gate is on and either no level is set (zero or
            // negative) or the player has completed that level; with OpenGuildsAtLevelId 20, level
            // 20 must be completed.
            return SingletonGameObject<GameManager>.Instance.FeatureGates.EnableGuilds
                && (OpenGuildsAtLevelId <= 0 || SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerCompletedLevel(OpenGuildsAtLevelId));
        }
    }

    public GuildEvent GetCurrentGuildEvent()
    {
        return _currentGuildEvent;
    }

    public void GetPlayerGuild()
    {
        GuildTransactionManager.Instance.GetPlayerGuild(delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching player guild: " + result.StatusCode + " " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("GetPlayerGuild", result.StatusCode, ErrorContext.Guild));
                return;
            }

            // An empty reply means the player is in no guild and is passed on as null, which
            // unsets the guild and raises GuildUnsetEvent.
            SetPlayerGuild(string.IsNullOrEmpty(result.Data) ? null : JsonConvert.DeserializeObject<PlayerGuild>(result.Data));
        });
    }

    public void JoinGuild(string guildId)
    {
        GuildTransactionManager.Instance.JoinGuild(guildId, delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error joining guild " + guildId + ": " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("JoinGuild", result.StatusCode, ErrorContext.Guild));
                return;
            }

            // The join reply is not read; the player's guild is fetched again, so GuildSetEvent is
            // raised only once that fetch succeeds.
            GetPlayerGuild();
        });
    }

    public void QuitGuild(string userId)
    {
        GuildTransactionManager.Instance.DeleteGuildMember(userId, delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error leaving guild: " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("QuitGuild", result.StatusCode, ErrorContext.Guild));
                return;
            }

            // The guild is cleared locally only after the server has removed the member.
            SetPlayerGuild(null);
        });
    }

    public void DeleteGuild()
    {
        GuildTransactionManager.Instance.DeleteGuild(delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error deleting guild: " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("DeleteGuild", result.StatusCode, ErrorContext.Guild));
                return;
            }

            SetPlayerGuild(null);
        });
    }

    public void FetchGuildMembers(string guildId)
    {
        GuildTransactionManager.Instance.FetchGuildMembers(guildId, delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching guild members: " + result.Data);
                // A failed fetch keeps the previous member list and raises no event.
                return;
            }

            // A reply that deserializes to null, such as the JSON literal null, becomes an empty
            // list, so the member list stays non-null.
            _guildMembers = JsonConvert.DeserializeObject<List<GuildMember>>(result.Data) ?? new List<GuildMember>();
            Events.Instance.Raise(new GuildMemberEvent());
        });
    }

    /// <summary>
    /// Replaces the current guild event with the server's; none is running when it sends nothing.
    /// </summary>
    public void FetchCurrentGuildEvent()
    {
        GuildTransactionManager.Instance.FetchGuildEvent(delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching guild event: " + result.Data);
                return;
            }

            EvtaTix.TransactionServer.GuildEvent remoteEvent = string.IsNullOrEmpty(result.Data) ? null : JsonConvert.DeserializeObject<EvtaTix.TransactionServer.GuildEvent>(result.Data);
            // A missing reply or one without an EventId means no event is running; otherwise the
            // wrapper is built from the server object, its EventId and an empty string.
            _currentGuildEvent = remoteEvent == null || string.IsNullOrEmpty(remoteEvent.EventId)
                ? null
                : new GuildEvent(remoteEvent, remoteEvent.EventId, string.Empty);
            // Raised whether or not an event was found, so listeners also learn when no event is
            // running.
            Events.Instance.Raise(new UpdatedGuildEventListEvent());

            if (_currentGuildEvent != null)
            {
                // Lives are fetched only for a running event.
                FetchCurrentGuildEventLives();
            }
        });
    }

    public void FetchCurrentGuildEventLives()
    {
        GuildTransactionManager.Instance.FetchGuildEventLives(delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error fetching guild event lives: " + result.Data);
                return;
            }

            ParseEventLivesResponse(result.Data);
        });
    }

    /// <summary>
    /// Takes one of the event's lives at the server; the callback tells whether it succeeded.
    /// </summary>
    public void ConsumeEventLife(Action<bool> callback)
    {
        GuildTransactionManager.Instance.ConsumeGuildEventLife(delegate (TransactionResult result)
        {
            if (result.Successful)
            {
                ParseEventLivesResponse(result.Data);
            }
            else
            {
                DebugLog.LogError("Error consuming guild event life: " + result.Data);
            }

            // The callback runs on both paths with the server's success flag; on failure the local
            // lives count is left as it was.
            callback(result.Successful);
        });
    }

    public void RequestRefillLivesBundle()
    {
        GuildTransactionManager.Instance.RequestRefillGuildEventLife(delegate (TransactionResult result)
        {
            if (!result.Successful)
            {
                DebugLog.LogError("Error refilling guild event lives: " + result.Data);
                Events.Instance.Raise(new TransactionErrorEvent("RequestRefillLivesBundle", result.StatusCode, ErrorContext.Guild));
                return;
            }

            ParseEventLivesResponse(result.Data);
        });
    }

    /// <summary>
    /// Reads the event's lives from a response: the count and when the next one refills.
    /// </summary>
    public void ParseEventLivesResponse(string json)
    {
        // Only the type of this anonymous object matters: DeserializeAnonymousType takes its shape
        // from it and returns a new instance.
        var schema = new { currentLives = int.MinValue, nextLifeRefillTimeMillis = 0L };
        var lives = JsonConvert.DeserializeAnonymousType(json, schema);
        // Without a current event the values are dropped, but GuildLivesUpdatedEvent is still
        // raised.
        if (_currentGuildEvent != null && lives != null)
        {
            _currentGuildEvent.CurrentLives = lives.currentLives;
            // The millisecond timestamp is turned into a DateTime by
            // PlayerClockManager.DateTimeFromMillisFromEpoch.
            _currentGuildEvent.NextLifeRefillTime = PlayerClockManager.DateTimeFromMillisFromEpoch(lives.nextLifeRefillTimeMillis);
        }

        Events.Instance.Raise(new GuildLivesUpdatedEvent());
    }

    /// <summary>
    /// The guild quests already completed are fetched again, so rewards reflect the new inventory.
    /// </summary>
    public void RefreshPlayerRewardsState()
    {
        GuildTransactionManager.Instance.FetchCompletedGuildQuests(delegate (TransactionResult result)
        {
            if (result.Successful)
            {
                // A failed fetch is ignored, leaving the quest state as it was.
                SingletonGameObject<PlayerPersistenceManager>.Instance.ParseQuests(result.Data);
            }
        });
    }

    private void SetPlayerGuild(PlayerGuild playerGuild)
    {
        // A reply that holds a PlayerGuild but no Guild counts as no guild at all.
        if (playerGuild != null && playerGuild.Guild == null)
        {
            playerGuild = null;
        }

        // The guild is stored on PlayerPersistenceManager before either event is raised, so
        // listeners read the new value.
        SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild = playerGuild;
        if (playerGuild != null)
        {
            Events.Instance.Raise(new GuildSetEvent());
        }
        else
        {
            // Members and the event belong to the guild just left, so they are dropped before
            // GuildUnsetEvent is raised.
            _guildMembers.Clear();
            _currentGuildEvent = null;
            Events.Instance.Raise(new GuildUnsetEvent());
        }
    }
}
