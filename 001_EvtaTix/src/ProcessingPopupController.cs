/*
 * A busy popup that is closed only through Close; the back button is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProcessingPopupController : PopupController {
    public void Close()
    {
        ClosePopup(null);
    }

	protected override void HandleBackSoftButton()
	{
	}
}
