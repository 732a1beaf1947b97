/*
 * Tracks the player's daily spin state from the transaction server and decides which spin type can
 * be taken next. RefreshDailySpinStatus fetches the status and replaces the private SpinStatus.
 * GetNextAvailableDailySpinType reads that status, and ReportDailySpin sends the chosen type back
 * and updates the same status in place from the reply. A status refresh therefore has to succeed
 * before any spin can be reported, because with no status the next type is NONE and reporting
 * stops. A successful report also passes the reply to player persistence for lives and inventory,
 * and raises DailySpinRewardedEvent with the granted bundle.
 */
using System;
using I2.Loc;
using Newtonsoft.Json;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using UnityEngine;

/// <summary>
/// Class responsible for parsing and processing the daily spin functionality
/// </summary>
public class DailySpinManager
{
    /// <summary>
    /// Null until the first status response parses; every reader treats null as no spin available.
    /// </summary>
    private SpinStatus Status { get; set; }

    /// <summary>
    /// Reset to false on construction and on each ApplicationRestartEvent, so the popup can show
    /// once per app run.
    /// </summary>
    public bool SpinPopupShownThisSession { get; set; }

    public DailySpinManager()
    {
        SpinPopupShownThisSession = false;
        Events.Instance.AddListener<ApplicationRestartEvent>(OnAppRestart);
    }

    private void OnAppRestart(ApplicationRestartEvent evt)
    {
        SpinPopupShownThisSession = false;
    }

    public void RefreshDailySpinStatus(Action successCallback)
    {
        // With the feature gate off, no request is made and successCallback is never invoked.
        if (SingletonGameObject<GameManager>.Instance.FeatureGates.IsFeatureDisabled(
            FeatureGates.FeatureType.DAILYSPIN))
        {
            return;
        }
        SingletonGameObject<PlayerTransactionManager>.Instance.FetchDailySpinStatus((TransactionResult result) =>
        {
            if (result.Successful)
            {
                ParseDailySpinStatus(result.Data);
                // Runs after the parse attempt even if the JSON failed to parse, because
                // ParseDailySpinStatus catches that failure itself; a failed request only logs and
                // skips the callback.
                if (successCallback != null)
                {
                    successCallback();
                }
            }
            else
            {
                DebugLog.LogError("Failed to refresh daily spin status: " + result.Data);
            }
        });
    }

    public void ReportDailySpin()
    {
        DailySpinType nextType = GetNextAvailableDailySpinType();
        if (nextType == DailySpinType.NONE)
        {
            DebugLog.LogError("No daily spin available to report");
            return;
        }
        
        // The server receives the enum name, for example "PAID_SPIN_2".
        string name = nextType.ToString();
        SingletonGameObject<PlayerTransactionManager>.Instance.ReportDailySpin(name, (TransactionResult result) =>
        {
            if (result.Successful)
            {
                ParseSpinReportResponse(result.Data);
            }
            else
            {
                DebugLog.LogError("Failed to report daily spin: " + result.Data);
                // Only a failed request raises an error event; a reply that fails to parse is just
                // logged.
                Events.Instance.Raise(new TransactionErrorEvent("ReportDailySpin"));
            }
        });
    }

    public DailySpinType GetNextAvailableDailySpinType()
    {
        if (Status == null)
        {
            return DailySpinType.NONE;
        }
        
        // Checked in priority order: free, then guild, then a paid spin chosen by SpinCount.
        // Example: with no free or guild spin, SpinCount 2 gives PAID_SPIN_2, while SpinCount 0, 4
        // or the Int32.MinValue default gives NONE.
        if (Status.FreeSpinAvailable)
        {
            return DailySpinType.FREE_SPIN;
        } else if (Status.GuildSpinAvailable)
        {
            return DailySpinType.GUILD_SPIN;
        } else if (Status.SpinCount == 1)
        {
            return DailySpinType.PAID_SPIN_1;
        } else if (Status.SpinCount == 2)
        {
            return DailySpinType.PAID_SPIN_2;
        } else if (Status.SpinCount == 3)
        {
            return DailySpinType.PAID_SPIN_3;
        } else
        {
            return DailySpinType.NONE;
        }
    }

    private void ParseDailySpinStatus(string json)
    {
        // The anonymous instance fixes the expected JSON shape and the values kept for absent
        // properties; a missing spinCount stays Int32.MinValue, which maps to no paid spin.
        var defaultType = new
        {
            freeSpinAvailable = false,
            guildSpinAvailable = false,
            spinCount = Int32.MinValue,
            lastFreeSpinTimeMillis = Int64.MinValue
        };
        
        try
        {
            var parsed = JsonConvert.DeserializeAnonymousType(json, defaultType);
            // Status is replaced only after deserialization succeeds, so a JsonException leaves
            // the previous status untouched.
            Status = new SpinStatus();
            Status.FreeSpinAvailable = parsed.freeSpinAvailable;
            Status.GuildSpinAvailable = parsed.guildSpinAvailable;
            Status.SpinCount = parsed.spinCount;
            // A zero or negative time, including the default, leaves LastSpinTime at
            // default(DateTime).
            if (parsed.lastFreeSpinTimeMillis > 0)
            {
                Status.LastSpinTime = PlayerClockManager.DateTimeFromMillisFromEpoch(parsed.lastFreeSpinTimeMillis);
            }
        }
        catch (JsonException e)
        {
            DebugLog.LogError("Failed to parse daily spin status response: " + e.Message);
        }
    }

    private void ParseSpinReportResponse(string json)
    {
        var defaultType = new
        {
            spinCount = Int32.MinValue,
            lastFreeSpinTimeMillis = Int64.MinValue,
            appliedBundle = new StoreManager.BundleEntrySchema()
        };
        
        try
        {
            var parsed = JsonConvert.DeserializeAnonymousType(json, defaultType);
            // Updates the existing Status in place, so it relies on an earlier status parse. A
            // spin count of 0 marks the free spin available again, and GuildSpinAvailable keeps
            // its previous value.
            Status.FreeSpinAvailable = parsed.spinCount == 0;
            Status.SpinCount = parsed.spinCount;
            if (parsed.lastFreeSpinTimeMillis > 0)
            {
                Status.LastSpinTime = PlayerClockManager.DateTimeFromMillisFromEpoch(parsed.lastFreeSpinTimeMillis);
            }
            
            // The same reply JSON also carries lives and inventory, which the persistence manager
            // parses.
            SingletonGameObject<PlayerPersistenceManager>.Instance.ParsePlayerLivesAndInventory(json);
            BundleInfo appliedBundle = SingletonGameObject<StoreManager>.Instance.ParseBundleInfo(
                "DAILY_SPIN_REWARD", parsed.appliedBundle);
            
            Events.Instance.Raise(new DailySpinRewardedEvent(appliedBundle));
        }
        catch (JsonException e)
        {
            DebugLog.LogError("Failed to parse daily spin status response: " + e.Message);
        }
        
    }
    
    /// <summary>
    /// Plain mutable holder for the parsed server status.
    /// </summary>
    private class SpinStatus
    {
        public bool FreeSpinAvailable;
        public bool GuildSpinAvailable;
        public int SpinCount;
        public DateTime LastSpinTime;
    }
}
