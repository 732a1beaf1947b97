/*
 * Update prompt that ignores the back button and, on confirm, opens the store link held in the
 * game variables.
 */
using UnityEngine;

public class ClientUpdatePopupController : PopupController
{
    protected override void HandleBackSoftButton() { }

    public void OnConfirm()
	{
		
		string url = null;
            url = SingletonGameObject<GameManager>.Instance.GameVariables.GooglePlayLink; //default to android url
        
		Application.OpenURL(url);
	}
}
