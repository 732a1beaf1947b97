/*
 * Base for FTUE popups that blocks FtuePopup-type input while the popup transitions in and out,
 * and tracks whether it turned on the scrim. Init blocks input until this popup's own
 * TransitionInComplete event arrives. ClosePopup blocks input again and passes its own callback to
 * the base class; that callback disables the scrim, runs the caller's callback and lifts the
 * block. OnDestroy lifts any block still held from the enter transition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix;

public abstract class PopupControllerFTUE : PopupController
{
	#region Private Fields
	private Action _closePopupCallback;
	private GameObject _uiRoot;
	private bool _scrimEnabled;
	private bool _blockingInput;
	/// <summary>
	/// When set, DisableScrim leaves the scrim on.
	/// </summary>
	private bool _dontDisableScrimOnClose;
	#endregion
	
	#region Public Properties
	public bool DontDisableScrimOnClose 
	{
		get { return _dontDisableScrimOnClose; }
		set { _dontDisableScrimOnClose = value; }
	}

	public bool BlockInputDuringTransitions
	{
		get { return _blockInputDuringTransitions; }
		set { _blockInputDuringTransitions = value; }
	}
	#endregion

	[SerializeField]
	private bool _blockInputDuringTransitions = true;

	#region Init and cleanup
	protected override void HandleBackSoftButton() { }

	public override void OnDestroy()
	{
		// _blockingInput is true only between Init and this popup's enter transition completing.
		if (_blockingInput)
		{
			Events.Instance.RemoveListener<PopupEvent>(OnPopupEvent);
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.FtuePopup);
			_blockingInput = false;
		}
		base.OnDestroy();
	}
	
	public virtual void EnableScrim(List<GameObject> scrimList)
	{
		if (scrimList != null)
		{
			// The popup's own object is added to the caller's list, once, before the list is
			// handed to the scrim controller.
			if (!scrimList.Contains(gameObject))
			{
				scrimList.Add(gameObject);
			}
			SingletonGameObject<ScrimController>.Instance.EnableScrim(scrimList);
			_scrimEnabled = true;
		}
	}

	public virtual void DisableScrim()
	{
		if (_scrimEnabled && !DontDisableScrimOnClose)
		{
			SingletonGameObject<ScrimController>.Instance.DisableScrim(true);
			_scrimEnabled = false;
		}
	}

	public void SetUIRoot(GameObject uiRoot)
	{
		_uiRoot = uiRoot;
	}

	public override InteractableUIElement Init()
	{
		if (_blockInputDuringTransitions)
		{
			Events.Instance.AddListener<PopupEvent>(OnPopupEvent);
			SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.FtuePopup);
			_blockingInput = true;
		}
		return base.Init();
	}

	protected override void ClosePopup(Action callback = null)
	{
		if (_blockInputDuringTransitions)
		{
			SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.FtuePopup);
		}
		// hijack the action so we can disable the scrim
		_closePopupCallback = callback;
		base.ClosePopup(ClosePopupCallback);
	}

	private void ClosePopupCallback()
	{
		DisableScrim();
		if (_closePopupCallback != null)
		{
			_closePopupCallback();
		}
		if (_blockInputDuringTransitions)
		{
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.FtuePopup);
		}
	}
	#endregion

	#region Private Methods
	/// <summary>
	/// Falls back to this popup's own GameObject when no root was set.
	/// </summary>
	private GameObject GetUIRoot()
	{
		if (_uiRoot == null)
		{
			return gameObject;
		}
		return _uiRoot;
	}
	
	private void OnPopupEvent(PopupEvent msg)
	{
		// Events for other popups are ignored, so only this popup's own entry lifts its block.
		if (msg.Type == PopupEvent.EventType.TransitionInComplete && msg.PopupController == this)
		{
			Events.Instance.RemoveListener<PopupEvent>(OnPopupEvent);
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.FtuePopup);
			_blockingInput = false;
		}
	}
	#endregion
}
