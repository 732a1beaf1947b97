/*
 * Keeps the player's timed passive power and saves it as JSON in
 * CharacterManager.Instance.UserPassivePowerData. Awake sets an empty record, and Start reloads a
 * saved record through GatherPowerData, resuming it only while its time has not run out. Setup
 * stores and saves a new or resumed record and notifies PassivePowerUI. IsPowerActive reports the
 * timer and wipes the record once the time is over. Saving and loading use the same five keys, so
 * every path writes the same shape.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Match.Core;
using UnityEngine;

public class PassivePower : SingletonGameObject<PassivePower> {
    private PassivePowerData _theData;
    /// <summary>
    /// This is true only between a Setup and the next ClearPower; IsPowerActive treats false as
    /// inactive without checking the clock.
    /// </summary>
    private bool _isSetup;

    public PassivePowerData Data {
        get { return _theData; }
    }

    // Use this for initialization
    private void Awake () {
        _isSetup = false;
        // DateTime.MinValue marks that no power is active, and GatherPowerData ignores a saved
        // record with this timestamp.
        _theData = new PassivePowerData(DateTime.MinValue, PassivePowerType.None, 0, 0, BoosterType.INVALID);
    }

    private void Start () {
        GatherPowerData();
    }

    public void Setup (PassivePowerData data, bool first = true) {
        _theData = data;
        if (first) {
            _theData.TimeStamp = DateTime.Now;
        }
        var saveData = new Dictionary<string, object>();
        // Type is always saved as 3, whatever _theData.Type holds, so a reload reads back 3 as the
        // type.
        saveData.Add("Type", 3);
        saveData.Add("TimeStamp", _theData.TimeStamp);
        saveData.Add("TimeInMinutes", _theData.TimeInMinutes);
        saveData.Add("ExtraMoves", _theData.ExtraMoves);
        saveData.Add("FreeBooster", (int)_theData.FreeBooster);

        // The profile is written after the timestamp is refreshed above, so the saved TimeStamp
        // matches the one in use.
        CharacterManager.Instance.UserPassivePowerData = JsonConvert.SerializeObject(saveData);

        if (PassivePowerUI.Exists) {
            // first is passed on, so the UI either restarts its own clock for a new power or uses
            // the saved timestamp when resuming.
            PassivePowerUI.Instance.Setup(_theData.TimeInMinutes, first);
        }

        _isSetup = true;
    }

    public void ClearPower () {
        _isSetup = false;
        // Saving the empty record overwrites any earlier one, so the next GatherPowerData finds
        // the MinValue timestamp and restores nothing.
        _theData = new PassivePowerData(DateTime.MinValue, PassivePowerType.None, 0, 0, BoosterType.INVALID);
        var saveData = new Dictionary<string, object>();
        saveData.Add("Type", 3);
        saveData.Add("TimeStamp", _theData.TimeStamp);
        saveData.Add("TimeInMinutes", _theData.TimeInMinutes);
        saveData.Add("ExtraMoves", _theData.ExtraMoves);
        saveData.Add("FreeBooster", (int)_theData.FreeBooster);

        CharacterManager.Instance.UserPassivePowerData = JsonConvert.SerializeObject(saveData);
    }

    public bool IsPowerActive () {
        bool result = false;
        if (_isSetup) {
            result = CheckTimer();
        }
        // Any false result clears and saves the empty record. This includes a call made before
        // Setup or before Start has reloaded the saved data, in which case that saved data is
        // overwritten.
        if (!result) {
            ClearPower();
        }
        return result;
    }

    private bool CheckTimer () {
        bool result = false;
        // The whole elapsed span is used, including hours and days.
        var elasped = DateTime.Now - _theData.TimeStamp;
        // A TimeInMinutes of 0 leaves no time, so the power counts as inactive at once.
        int totalSeconds = _theData.TimeInMinutes * 60;
        double timeLeft = totalSeconds - elasped.TotalSeconds;
        // Active while any time is left, e.g. 5 minutes with 4 min 30 s elapsed gives
        // 300 - 270 = 30, true.
        if (timeLeft > 0) {
            result = true;
        }
        return result;
    }

    private void GatherPowerData () {
        if (!string.IsNullOrEmpty(CharacterManager.Instance.UserPassivePowerData)) {
            var loadData = JsonConvert.DeserializeObject<Dictionary<string, object>>(CharacterManager.Instance.UserPassivePowerData);
            if (loadData != null) {
                // A missing or MinValue timestamp means there is nothing to restore.
                if (loadData.ContainsKey("TimeStamp") && (DateTime)loadData["TimeStamp"] != DateTime.MinValue) {
                    _theData.TimeStamp = (DateTime)loadData["TimeStamp"];
                    // CheckTimer runs with the loaded timestamp and the loaded TimeInMinutes.
                    if (loadData.ContainsKey("TimeInMinutes")) {
                        _theData.TimeInMinutes = Convert.ToInt32(loadData["TimeInMinutes"]);
                    }
                    // Nothing is restored when the minutes are missing or the time has already
                    // passed, and such a record stays saved until IsPowerActive clears it.
                    if (loadData.ContainsKey("TimeInMinutes") && CheckTimer()) {
                        // Defaults are set first, so a record that lacks an optional key falls
                        // back to no extra moves, no booster and no type.
                        _theData.ExtraMoves = 0;
                        _theData.FreeBooster = BoosterType.INVALID;
                        _theData.Type = PassivePowerType.None;
                        if (loadData.ContainsKey("ExtraMoves")) {
                            _theData.ExtraMoves = Convert.ToInt32(loadData["ExtraMoves"]);
                        }
                        if (loadData.ContainsKey("FreeBooster")) {
                            _theData.FreeBooster = (BoosterType)Convert.ToInt32(loadData["FreeBooster"]);
                        }
                        if (loadData.ContainsKey("Type")) {
                            _theData.Type = (PassivePowerType) Convert.ToInt32(loadData["Type"]);
                        }
                        // Setup with first false keeps the loaded start time, continuing the
                        // countdown on load.
                        Setup(new PassivePowerData(_theData), false);
                    }
                }
            }
        }
    }
}
