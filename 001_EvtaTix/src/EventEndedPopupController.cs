/*
 * Popup shown when an event ends; back is ignored and Okay loads the highest available map scene.
 */
using UnityEngine;
using EvtaTix;

public class EventEndedPopupController : PopupController
{

    protected override void HandleBackSoftButton() { }

    public void OnOkay()
    {
        SingletonGameObject<GameSceneManager>.Instance.LoadHighestAvailableMapScene();
    }
}
