/*
 * Asks the player whether to overwrite their progress and reports the answer through a callback.
 * The callback receives true only after internet reachability is confirmed, and false on Cancel or
 * the back button. Init looks up the region and marker for the highest level and reads the
 * hard-currency amount, but the body shows a fixed localized string.
 */
using System;
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Constants;
using EvtaTix.TransactionServer;
using UnityEngine;
using UnityEngine.UI;

public class OverwritePlayerProgressController : PopupController
{
    [SerializeField] private Text _bodyText = null;

    private Action<bool> _callback;

    public void Init(int highestLevelId, Dictionary<string, int> inventory, Action<bool> callback)
    {
        Init();

        RegionData regionData;
        LevelMarkerData markerData;
        SingletonGameObject<GameManager>.Instance.RegionDataManager.GetRegionAndMarkerDataForLevelId(highestLevelId, out regionData, out markerData);

        int hardCurrency = 0;
        // A missing hard-currency entry leaves the amount at 0.
        inventory.TryGetValue(Constants.HardCurrencyItemID, out hardCurrency);
        _bodyText.text = I2.Loc.ScriptLocalization.Get("UI_Facebook_Progress_Overwrite");

        _callback = callback;
    }


    /// <summary>
    /// Builds a multi-line summary. The first line names the region and the marker's display number
    /// when both are found, otherwise it reads "No completed levels". A gold-amount line always
    /// follows.
    /// </summary>
    string GetProgressSummary(RegionData regionData, LevelMarkerData markerData, int hardCurrencyAmount)
    {
        string text = string.Empty;
        if(regionData != null && markerData != null)
        {
            text += "Highest completed level: " + regionData.Name + " - " + markerData.DisplayNumber + "\n";
        }
        else
        {
            text += "No completed levels\n";
        }

        text += "Gold amount: " + hardCurrencyAmount + "\n";
        return text;
    }

    public void Confirm()
    {
        SingletonGameObject<GameDataTransactionManager>.Instance.AssertInternetReachability(() =>
        {
            if (_callback != null)
            {
                _callback.Invoke(true);
            }

            ClosePopup();
        }, () =>
        {
            SingletonGameObject<UIManager>.Instance.OpenPopup<OfflineNoticePopupController>().Init(I2.Loc.ScriptLocalization.Get("Okay"), null);
        });
    }

    public void Cancel()
    {
        if (_callback != null)
        {
            _callback.Invoke(false);
        }

        ClosePopup();
    }

    protected override void HandleBackSoftButton()
    {
        Cancel();
    }
}
