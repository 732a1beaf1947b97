/*
 * Popup shown while a server request runs. Init subscribes to request-completed and
 * transaction-error events and, when a scrim controller exists, blocks all Default-type input.
 * Either event closes the popup and lifts that block. The back button does nothing, and the
 * listeners are removed on destroy.
 */
using UnityEngine;
using EvtaTix.Utilities;

public class ConnectingPopupController : PopupController
{


	#region Init and cleanup

	public override InteractableUIElement Init()
	{
		base.Init();
		Events.Instance.AddListener<ServerRequestCompletedEvent>(OnRequestCompleted);
		Events.Instance.AddListener<TransactionErrorEvent>(OnTransactionError);

		// Blocking here is gated on the same ScrimController check as the unblock in both
		// handlers.
		if (SingletonGameObject<ScrimController>.Exists)
		{
			SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);
		}
		return this;
	}

	private void OnRequestCompleted(ServerRequestCompletedEvent ev)
	{
		ClosePopup();
		if (SingletonGameObject<ScrimController>.Exists)
		{
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
		}
	}

	private void OnTransactionError(TransactionErrorEvent msg)
	{
		ClosePopup();
		if (SingletonGameObject<ScrimController>.Exists)
		{
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
		}
	}

	protected override void HandleBackSoftButton() { }

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<ServerRequestCompletedEvent>(OnRequestCompleted);
		Events.Instance.RemoveListener<TransactionErrorEvent>(OnTransactionError);
		base.OnDestroy();
	}
	#endregion
}
