/*
 * Confirms giving up an event. Init(onGiveUp) stores the callback and calls the parameterless
 * Init, which titles the popup with the current region's name. OnGiveUp closes the popup, then
 * runs the callback if one was set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

public class SPEventQuitConfirmPopupController : PopupController
{
	[SerializeField] private Text _eventTitleText;
	private Action _onGiveUp;


	protected override void HandleBackSoftButton ()
	{
		
	}

    public override InteractableUIElement Init()
    {
		_eventTitleText.text = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.Name;
        return base.Init();
    }

    public void Init(Action onGiveUp)
	{
		_onGiveUp = onGiveUp;
		Init();
	}

    public void OnGiveUp()
    {
        ClosePopup();
        if(_onGiveUp != null)
			_onGiveUp();
    }
}
