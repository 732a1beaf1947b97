/*
 * Receives experiment variables and applies them to feature gates, to level and region experiment
 * assignments, and to tuning values held by other managers. StartExperimentSession reports a
 * session start, and on success StartExperimentVarsLoad fetches the variables.
 * ParseExperimentVariables then pulls the vars dictionary out of the response, and
 * LoadExperimentVariables applies it and raises PlayerExperimentDataLoadedEvent. A failure at any
 * step sets UseLeanplumDefaults and raises a GameExperimentEvent saying where the chain stopped.
 */
using System.Collections.Generic;
using System.Linq;
using LeanplumSDK;
using Newtonsoft.Json;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;

public class ExperimentManager
{
    public ExperimentManager()
    {
        // Once UseLeanplumDefaults is true, later Started callbacks keep it true even when they
        // succeed; only a successful start with the flag still false clears it.
        Leanplum.Started += (bool success) =>
        {
            // Using the default variables locally until Leanplum can load the latest experiments
            if (!success || UseLeanplumDefaults)
            {
                UseLeanplumDefaults = true;
                DebugLog.LogError("Leanplum unsuccessful start, using default experiment variables");
            } else
            {
                UseLeanplumDefaults = false;
            }
        };
    }

    /// <summary>
    /// Also set by session or variable-load failures; while it is true, StartExperimentSession asks
    /// for no reporting.
    /// </summary>
    public bool UseLeanplumDefaults { get; set; }

    public void LoadExperimentVariables(Dictionary<string, object> vars)
    {
        // The gates run before the null check, so a null dictionary or a missing key disables all
        // nine features. These calls can only disable a feature; a true value leaves the gate as
        // it was.
        ProcessFeatureGate(vars, "enable_clubs", FeatureGates.FeatureType.GUILDS);
        ProcessFeatureGate(vars, "enable_dailyspin", FeatureGates.FeatureType.DAILYSPIN);
        ProcessFeatureGate(vars, "enable_ladderevent", FeatureGates.FeatureType.LADDEREVENT);
        ProcessFeatureGate(vars, "enable_progressevent", FeatureGates.FeatureType.PROGRESSEVENT);
        ProcessFeatureGate(vars, "enable_life_lifter_purchase", FeatureGates.FeatureType.LIFE_LIFTER_PURCHASE);
        ProcessFeatureGate(vars, "enable_title_screen_button", FeatureGates.FeatureType.TITLE_SCREEN_BUTTON);
        ProcessFeatureGate(vars, "enable_character_powers", FeatureGates.FeatureType.POWERUPS);
        ProcessFeatureGate(vars, "enable_active_powers", FeatureGates.FeatureType.ACTIVE_POWERUP);
        ProcessFeatureGate(vars, "enable_facebook_incentive", FeatureGates.FeatureType.FACEBOOK_INCENTIVE);

        // Cleared on every load, including a null one, so assignments from an earlier load never
        // carry over.
        SingletonGameObject<GameManager>.Instance.RegionDataManager.ClearExperimentData();
        SingletonGameObject<GameManager>.Instance.LevelDataManager.ClearExperimentData();
        if (vars == null)
        {
            Events.Instance.Raise(new PlayerExperimentDataLoadedEvent());
            return;
        }
        
        {
            foreach (string key in vars.Keys) {
                // Substring match, so every key containing this text is applied. Example:
                // {"levels":{"12":"B"}} calls LevelDataManager.SetExperiment(12, "B"); a
                // non-numeric id makes int.Parse throw out of this method.
                if (key.Contains("level_experiments")) {
                    var defaultSchema = new
                    {
                        levels = new Dictionary<string, string>(),
                        regions = new Dictionary<string, string>()
                    };
                    string json = vars[key].ToString();
                    var data = JsonConvert.DeserializeAnonymousType(json, defaultSchema);
                    if (data.levels != null)
                    {
                        foreach (KeyValuePair<string, string> pair in data.levels)
                        {
                            int levelId = int.Parse(pair.Key);
                            SingletonGameObject<GameManager>.Instance.LevelDataManager.SetExperiment(levelId, pair.Value);
                        }
                    }

                    if (data.regions != null)
                    {
                        foreach (KeyValuePair<string, string> pair in data.regions)
                        {
                            int regionId = int.Parse(pair.Key);
                            SingletonGameObject<GameManager>.Instance.RegionDataManager.SetExperiment(regionId, pair.Value);
                        }
                    }
                }
                else if (key.Equals("open_clubs_at_levelid"))
                {
                    {
                        // The value goes through ToString and int.Parse, so a non-integer value
                        // throws.
                        int openClubsAtLevelId = int.Parse(vars["open_clubs_at_levelid"].ToString());
                        SingletonGameObject<GameManager>.Instance.GuildManager.OpenGuildsAtLevelId = openClubsAtLevelId;
                    }
                }
                else if (key.Equals("notifications_opt_in_level"))
                {
                    {
                        int notificationsOptInLevel = int.Parse(vars["notifications_opt_in_level"].ToString());
                        SingletonGameObject<NotificationsManager>.Instance.RequestOptInAfterLevelDisplayNumber = notificationsOptInLevel;
                    }
                }
                else if (key.Equals("notifications_24hour_text_variant"))
                {
                    {
                        SingletonGameObject<NotificationsManager>.Instance.SetLocalNotificationVariant(vars["notifications_24hour_text_variant"].ToString());
                    }
                }
                else if (key.Equals("ladder_event_min_level"))
                {
                    {
                        // Passed on as a string; PlayerEventsManager does any conversion.
                        SingletonGameObject<PlayerEventsManager>.Instance.SetLadderEventMinLevelRequired(vars["ladder_event_min_level"].ToString());
                    }
                }
                else if (key.Equals("facebook_incentive_level"))
                {
                    {
                        int openFacebookIncentiveAtLevelId = int.Parse(vars["facebook_incentive_level"].ToString());
                        SingletonGameObject<SocialManager>.Instance.ShowFacebookIncentiveAtLevel = openFacebookIncentiveAtLevelId;
                    }
                }
            }
        }
        
        // Unlike the null case above, the applied dictionary is sent with the event.
        Events.Instance.Raise(new PlayerExperimentDataLoadedEvent(vars));
    }

    private void ProcessFeatureGate(Dictionary<string, object> vars, string key, FeatureGates.FeatureType featureType)
    {
        bool isEnabled = false;
        if (vars != null && vars.ContainsKey(key))
        {
            // The value must be a boxed bool; any other type makes the cast throw.
            isEnabled = (bool)vars[key];
        }

        if (!isEnabled)
        {
            SingletonGameObject<GameManager>.Instance.FeatureGates.SetLeanplumFeatureDisabled(featureType);
        }
    }

    public void ParseExperimentVariables(string inputJson)
    {
        // Null or empty input returns without loading, so no PlayerExperimentDataLoadedEvent is
        // raised.
        if (string.IsNullOrEmpty(inputJson))
        {
            return;
        }
        
        {
            // Expected shape: {"response":[{"vars":{...}}]}. Only the first response element is
            // read, so the array must not be empty.
            var leanplumReponse2 = new
            {
                response = new[]{
                    new
                    {
                        vars = new Dictionary<string, object>()
                    }
                }
            };
            
            leanplumReponse2 = JsonConvert.DeserializeAnonymousType(inputJson, leanplumReponse2);
            
            Dictionary<string, object> vars = leanplumReponse2.response[0].vars;

            if (vars == null)
            {
                // The throw lets StartExperimentVarsLoad fall back to default variables.
                throw new System.Exception("Missing vars dictionary in leanplum response");
            }
            
            LoadExperimentVariables(vars);
        }
    }

    public void StartExperimentSession()
    {
        // Read before the request, so a later change to the flag does not affect this call.
        var shouldReport = !UseLeanplumDefaults;
        SingletonGameObject<PlayerTransactionManager>.Instance.ReportStartSession(shouldReport, (result) =>
        {
            if (result.Successful)
            {
                StartExperimentVarsLoad();
            }
            else
            {
                UseLeanplumDefaults = true;
                DebugLog.LogError("Error starting session: " + result.ToString());
                // An ErrorCode of 202000 raises SessionStartFatalError, and every other failure
                // raises SessionStartUnavailable; both paths skip the variable load.
                if (result.ErrorCode != 202000L)
                {
                    Events.Instance.Raise(new GameExperimentEvent(GameExperimentEvent.Type.SessionStartUnavailable));
                }
                else
                {
                    Events.Instance.Raise(new GameExperimentEvent(GameExperimentEvent.Type.SessionStartFatalError));
                }
            }
        });
    }

    private void StartExperimentVarsLoad()
    {
        SingletonGameObject<PlayerTransactionManager>.Instance.FetchExperimentVars((result) =>
        {
            if (result.Successful)
            {
                // Any exception from parsing or applying lands here, including int.Parse and cast
                // failures in LoadExperimentVariables. Gates and settings applied before the throw
                // stay applied.
                try
                {
                    ParseExperimentVariables(result.Data);
                    Events.Instance.Raise(new GameExperimentEvent(GameExperimentEvent.Type.GameVarsLoadSuccess));
                } catch (System.Exception ex)
                {
                    DebugLog.LogError("Error parsing experiment vars, using defaults: " + ex.Message);
                    UseLeanplumDefaults = true;
                    Events.Instance.Raise(new GameExperimentEvent(GameExperimentEvent.Type.GameVarsLoadUnavailable));
                }
            }
            else
            {
                UseLeanplumDefaults = true;
                DebugLog.LogError("StartExperimentVarsLoad Error: " + result.ToString());
                Events.Instance.Raise(new GameExperimentEvent(GameExperimentEvent.Type.GameVarsLoadUnavailable));
            }
        });
    }
}
