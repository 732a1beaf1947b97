/*
 * Shows a tutorial-style popup about unlocked outfits. Its localized title and description have
 * the region token replaced by the current region's name. Setup stores the exit callback. Closing
 * by button or back button passes that callback to ClosePopup and then lifts the scrim's input
 * block.
 */
using EvtaTix;
using EvtaTix.Constants;
using UnityEngine;
using UnityEngine.UI;
using System;

public class OutfitsUnlockedPopupController : PopupControllerFTUE
{
    [SerializeField]
    private Image _outfitImage = null;

    [SerializeField]
    private Text _titleComponent = null;

    [SerializeField]
    private Text _descriptionComponent = null;

    private Action _exitPopupCallback = null;

    public void Setup(string titleKey, string descriptionKey, Sprite outfitSprite, Action exitPopupCallback)
    {
        // A null sprite keeps the image set in the scene.
        if (outfitSprite != null)
        {
            _outfitImage.sprite = outfitSprite;
        }

        string regionName = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.Name;

        string titleText = I2.Loc.ScriptLocalization.Get(titleKey);
        // Every occurrence of the region token in the localized title is replaced, and the same is
        // done for the description below.
        _titleComponent.text = titleText.Replace(Constants.REGION_NAME_TOKEN, regionName);

        string descriptionText = I2.Loc.ScriptLocalization.Get(descriptionKey);
        _descriptionComponent.text = descriptionText.Replace(Constants.REGION_NAME_TOKEN, regionName);

        _exitPopupCallback = exitPopupCallback;
    }

    protected override void HandleBackSoftButton()
    {
        OnCloseButtonPressed();
    }

    public void OnCloseButtonPressed()
    {
        ClosePopup(_exitPopupCallback);
        
        // The scrim's input block is lifted after the close is started.
        SingletonGameObject<ScrimController>.Instance.BlockInput(false);
    }
}
