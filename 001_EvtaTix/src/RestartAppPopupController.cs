/*
 * Confirms an app restart by passing GameManager's RestartApplication as the close callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class RestartAppPopupController : PopupController
{
	public void OnConfirm()
	{
		ClosePopup(new Action(SingletonGameObject<GameManager>.Instance.RestartApplication));
	}

	protected override void HandleBackSoftButton()
	{
	}

	public override void Update()
	{
		// Re-parented to the last sibling every frame, so it stays drawn above its siblings.
		transform.SetAsLastSibling();
		base.Update();
	}
}
