/*
 * Opens the life lifter purchase popup when the buy button is pressed.
 */
using I2.Loc;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class LifeLifterWidget : WidgetController 
{
	public void OnBuyButton()
	{				
		UIManager.Instance.OpenPopup<LifeLifterPopupController>().Init();
	}

}
