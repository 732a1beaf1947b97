/*
 * Base for popups that animate in and out, close only once and answer the Android back button.
 * Init records the open time for metrics, fires the entrance trigger and moves the character root
 * of any active level popup forward or back. ClosePopup records how long the popup was open, fires
 * the exit trigger and starts the Close coroutine. Close waits for the animator to reach the Init
 * state, runs the stored callback, then asks UIManager to close the popup. Awake adds the
 * back-button listener; the first close or OnDestroy removes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.Events;

public abstract class PopupController : InteractableUIElement
{
	protected Animator _animator;
	/// <summary>
	/// Set by the first ClosePopup and never reset in this class, so later close requests return
	/// early.
	/// </summary>
	private bool _closing;
	private Action _closeCallback;
	[SerializeField] private int _priority;
	[SerializeField] private bool _persistBetweenScenes;
	[SerializeField] private bool _allowMultipleInstances;
	[SerializeField] private bool _invisibleRaycastBlocking;
	[SerializeField] private bool _sortToFront;
	[SerializeField] private bool _scrimMask;
	[SerializeField] protected PopupAnimationState _entranceState = PopupAnimationState.EnterPortrait;

	public int Priority => _priority;
	public bool ShouldPersistBetweenScenes => _persistBetweenScenes;
	public bool AllowsMultipleInstances => _allowMultipleInstances;
	public bool InvisibleRaycastBlocking => _invisibleRaycastBlocking;
	public bool SortToFront => _sortToFront;
	public bool ScrimMask => _scrimMask;

	public PopupAnimationState EntranceState
	{
		get { return _entranceState; }
		set { _entranceState = value; }
	}
	
	Quaternion _popupFixRotation = new Quaternion(1f,0,0,1f);

    public override InteractableUIElement Init()
    {
		base.Init();

        // Kept so ClosePopup can subtract it from Time.time to get popup_open_duration.
        MetricsMap["popup_open_time"] = Time.time;
        MetricsMap["popup_open_date"] = DateTime.UtcNow.ToFileTimeUtc();

        SingletonGameObject<GameCanvas>.Instance.gameObject.transform.localRotation = _popupFixRotation;
        SingletonGameObject<GameCanvas>.Instance.gameObject.transform.localRotation = Quaternion.identity;

		TransitionIn(_entranceState);

		// When a level popup is active but another popup is the active one, the level popup's
		// character root moves back. When this popup is itself that active level popup, the root
		// moves forward.
		PopupController activePopup = SingletonGameObject<UIManager>.Instance.GetActivePopup<BaseLevelPopupController>();
		PopupController currentPopup = SingletonGameObject<UIManager>.Instance.GetActivePopup<PopupController>();
		if (activePopup != null)
		{

			BaseLevelPopupController levelPopup = activePopup as BaseLevelPopupController;
			if (currentPopup != activePopup)
			{
				levelPopup.MoveCharacterRootBackward();
			}
			else if (currentPopup == this)
			{
				levelPopup.MoveCharacterRootForward();
			}
		}

		return this;
    }

	public virtual void OnCancel()
	{
		ClosePopup();
	}

	protected virtual void Awake()
	{
		_animator = GetComponent<Animator>();
		_closing = false;

		Events.Instance.AddListener<AndroidBackButtonEvent>(HandleBackButton);
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<AndroidBackButtonEvent>(HandleBackButton);
		base.OnDestroy();
	}

	protected virtual void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterPortrait)
	{
		if (_animator == null)
		{
			// A popup with no transition to play is in at once.
			Events.Instance.Raise(new PopupEvent(this, PopupEvent.EventType.TransitionInComplete));
			return;
		}

		// The trigger name is the enum member's name, so the Animator's triggers must match
		// PopupAnimationState names.
		_animator.SetTrigger(state.ToString());
		
	    SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POPUP_OPEN);
		
    	Events.Instance.Raise(new PopupEvent(this, PopupEvent.EventType.TransitionIn));
	}

	protected virtual void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitPortrait)
	{
		// With no animator there is no exit animation and no sound; Close then skips its wait and
		// closes at once.
		if (_animator == null)
		{
			return;
		}

		_animator.SetTrigger(state.ToString());
		
    	SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POPUP_CLOSE);
	    Events.Instance.Raise(new PopupEvent(this, PopupEvent.EventType.TransitionOut));
	}

	public void OnGoToMapScene()
	{
		ClosePopup(GoToMapScene);
	}

	private void GoToMapScene()
	{
		if (SingletonGameObject<BoardManager>.Exists)
		{
			SingletonGameObject<BoardManager>.Instance.QuitBoard();
		}
		else
		{
			// make things a little easier just in case.
			SingletonGameObject<GameSceneManager>.Instance.LoadCurrentMapScene(true);
		}
	}
	
	protected virtual void ClosePopup(Action callback = null)
	{
		// Removed before the _closing check, so the back button stops reaching this popup even on
		// a repeat close.
		Events.Instance.RemoveListener<AndroidBackButtonEvent>(HandleBackButton);

		if (_closing)
		{
			return;
		}

		if(MetricsMap != null && MetricsMap.ContainsKey("popup_open_time"))
		{
			// The stored value is the float from Time.time in Init; a popup opened at 12.5 s and
			// closed at 15.0 s records 2.5.
			var open_time = (float)MetricsMap["popup_open_time"];
			MetricsMap["popup_open_duration"] = Time.time - open_time;
		}

		_closing = true;
		_closeCallback = callback;

		TransitionOut();
		StartCoroutine(Close());
	}


	private IEnumerator Close()
	{
		if (_animator != null)
		{
			// The callback and the UIManager close both wait until the exit animation brings layer
			// 0 back to the Init state.
			yield return StartCoroutine(WaitUntilState(PopupAnimationState.Init));
		}

		if (_closeCallback != null)
		{
			_closeCallback();
		}

		_closeCallback = null;
		_animator = null;
		SingletonGameObject<UIManager>.Instance.ClosePopup(this);
	}

	protected virtual IEnumerator WaitUntilState(PopupAnimationState state)
	{
		var stateName = state.ToString();
		// Checks layer 0 once per frame and finishes only when it is in the named state.
		while (!_animator.GetCurrentAnimatorStateInfo(0).IsName(stateName))
		{
			yield return null;
		}
	}

	// Called whenever the android back hard button is pressed
	protected virtual void HandleBackSoftButton()
	{
		OnCancel();
	}

	public virtual void Update()
	{
		// Becoming the last sibling every frame draws this popup above its siblings and makes it
		// the one HandleBackButton treats as top.
		if (_sortToFront)
		{
			transform.SetAsLastSibling();
		}
	}

	// Will close the popup if we are the top popup and a back button event comes
	protected virtual void HandleBackButton(AndroidBackButtonEvent evt)
	{
		// With three popups under one parent, only the one at sibling index 2 (childCount 3 minus
		// 1) reacts.
		if (transform.GetSiblingIndex() == transform.parent.childCount - 1)
		{
			HandleBackSoftButton();
		}
	}
}
