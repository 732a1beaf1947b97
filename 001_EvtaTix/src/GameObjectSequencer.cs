/*
 * Runs an inspector list of prefab steps in order. Each enabled entry is instantiated and every
 * SequenceItem component on it is enabled together. A step ends when as many SEQUENCE_ITEM_STOP
 * events carrying this sequence id have arrived as items were enabled; the step is then destroyed
 * and the next enabled entry is created. After the last step, End raises SEQUENCE_END, invokes the
 * completion callback and, by default, destroys this object. SEQUENCE_TERMINATE for this id,
 * SEQUENCE_TERMINATE_ALL, or destroying the sequencer ends the run early through the same
 * teardown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Utilities;
using UnityEngine;
using EvtaTix.Match.Core;

public class GameObjectSequencer : MonoBehaviour
{
	[SerializeField]
	Transform _sequenceItemParent;

	[SerializeField]
	private bool _allowSkipButton;

	[SerializeField]
	private bool _showMarkerPopupOnSkip;

	/// <summary>
	/// Set on each Begin and invoked from End.
	/// </summary>
	private Action _onSequenceCompleteCallback;

	/// <summary>
	/// Entries in run order. Disabled entries are never instantiated, but they still count in
	/// GetSequenceUIStepForItem.
	/// </summary>
	[SerializeField]
	SequenceItemInfo[] _sequenceItemList;

	[SerializeField]
	string _analyticsSequenceName;

	private GameObject _currentSequenceItemGameObject;
	private List<SequenceItem> _currentSequenceItems;

	private string _sequenceId;

	private Canvas Canvas { get { return SingletonGameObject<GameCanvas>.Instance.GetComponent<Canvas>(); } }

	private float _previousAnalyticTime;

	/// <summary>
	/// Number of items in the current step that have not stopped yet; when it reaches zero the
	/// sequence advances.
	/// </summary>
	private int _sequenceItemsEnabledCount;
	private int _currentItemIndex;
	public int RunCount { get { return _runCount; } }
	private int _runCount;
	public string SequenceId { get { return _sequenceId; } }
	public bool AllowSkipButton { get { return _allowSkipButton; } }

	private bool _sequenceEnded;
	/// <summary>
	/// These are re-entry guards. _destroyingSequenceItems marks a teardown in progress,
	/// _queueTerminate records a terminate request that arrives during that teardown so it can run
	/// afterwards, and _terminating blocks a second terminate.
	/// </summary>
	private bool _destroyingSequenceItems;
	private bool _terminating;
	private bool _queueTerminate;
	/// <summary>
	/// Once SkipUI sets this, skippable UI items are not enabled and per-step analytics stop for
	/// the rest of the run.
	/// </summary>
	private bool _skipUI;

	[SerializeField] private bool _selfDeleteWhenDone = true;
	private bool _dontDestroyOnLoad;
	private bool _skipButtonEnabled;

	/// <summary>
	/// An explicit parent wins. With dontDestroyOnLoad the item stays at the scene root, because
	/// Unity keeps only root objects across loads. In every other case the item goes under the game
	/// canvas.
	/// </summary>
	private Transform GetParentTransform()
	{
		if( _sequenceItemParent != null )
		{
			return _sequenceItemParent;
		}

		if( _dontDestroyOnLoad )
		{
			return null;
		}

		return Canvas.transform;
	}

	public void SkipUI(SequenceItemUI item)
	{
		SendFteAnalytic(false, true, item.AnalyticsStepName);
		_skipUI = true;
	}

	public void Begin(string sequenceId, int runCount, bool dontDestroyOnLoad, Action callbackOnSequenceComplete = null)
	{
		_onSequenceCompleteCallback = callbackOnSequenceComplete;

		_currentSequenceItemGameObject = null;
		_currentSequenceItems = null;
		_previousAnalyticTime = Time.time;
		_sequenceItemsEnabledCount = 0;

		// Starting at -1 means the first SelectNextSequenceItem lands on entry 0.
		_currentItemIndex = -1;
		_sequenceId = sequenceId;
		_runCount = runCount;

		_sequenceEnded = false;
		_destroyingSequenceItems = false;
		_terminating = false;
		_queueTerminate = false;

		_skipUI = false;
		_dontDestroyOnLoad = dontDestroyOnLoad;

		// This throws when no entry is enabled, after SelectNextSequenceItem has already sent a
		// completion analytic.
		bool anySequenceItems = SelectNextSequenceItem();
		if (!anySequenceItems)
		{
			string error = "ERROR: Sequence list empty.";
			DebugLog.LogError(error);
			throw new Exception(error);
		}

		Events.Instance.Raise(new SequenceEvent(){ Event = SequenceEvent.EventType.SEQUENCE_BEGIN });
		// Listeners are attached before any item is enabled, because an item can raise its stop
		// event from inside Enable, as instant steps do.
		Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
		Events.Instance.AddListener<SkippingCinematic>(OnSkippingCinematic);

		EnableSkipButton(true);
		EnableSequenceItems();
	}

	private void End()
	{
		// End can be reached from AdvanceSequence, from TerminateSequence and, through OnDestroy,
		// from its own Destroy call; this flag turns every later call into a no-op.
		if (_sequenceEnded)
		{
			return;
		}
		_sequenceEnded = true;

		EnableSkipButton(false);

		Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
		Events.Instance.RemoveListener<SkippingCinematic>(OnSkippingCinematic);

		Events.Instance.Raise(new SequenceEvent()
		{
			Event = SequenceEvent.EventType.SEQUENCE_END,
			SequenceIdentifier = _sequenceId
		});

		if ( _onSequenceCompleteCallback != null )
			_onSequenceCompleteCallback();

		if( _selfDeleteWhenDone )
		{
			Destroy(gameObject);
		}
	}

	public void EnableSkipButton(bool enable)
	{
		// The event is raised only when skipping is allowed and the state actually changes.
		if (AllowSkipButton && enable != _skipButtonEnabled)
		{
			Events.Instance.Raise(new TutorialSkipButtonEnableEvent(enable));
			_skipButtonEnabled = enable;
		}
	}

	private void OnDestroy()
	{
		TerminateSequence();
	}
	private void TerminateSequence()
	{
		if (_terminating)
		{
			return;
		}

		// A terminate that arrives while items are being torn down is deferred;
		// DestroyCurrentSequenceItem calls TerminateSequence itself when it finishes.
		if (_destroyingSequenceItems)
		{
			_queueTerminate = true;
			return;
		}
		_terminating = true;

		DestroyCurrentSequenceItem();
		End();
	}

	private void EnableSequenceItems()
	{
		if (_currentSequenceItems == null)
		{
			return;
		}

		int itemCount = _currentSequenceItems.Count;
		int currentItemIndexCache = _currentItemIndex;
		// The count is set before any item runs, because an item can stop synchronously inside
		// ItemEnable and decrement it.
		_sequenceItemsEnabledCount = itemCount;

		for (int i = 0; i < itemCount; ++i)
		{
			// If a synchronous stop already advanced or ended the sequence, the index has changed
			// or the list was cleared, and the remaining items belong to a destroyed step.
			if (_currentSequenceItems == null || currentItemIndexCache != _currentItemIndex)
				break;


			if (_skipUI)
			{
				SequenceItemUI itemUI = _currentSequenceItems[i] as SequenceItemUI;
				// A skipped item counts as already stopped. For example, three items of which two
				// are skippable UI leave a count of 1.
				if (itemUI != null && itemUI.Skippable)
				{
					--_sequenceItemsEnabledCount;
					continue;
				}

			}

			_currentSequenceItems[i].ItemEnable(this);
		}

		// When every item was skipped, no stop event will arrive, so the step advances here.
		if (_sequenceItemsEnabledCount <= 0)
		{
			AdvanceSequence();
		}
	}

	private void DisableSequenceItems()
	{
		if (_currentSequenceItems == null)
		{
			return;
		}

		foreach (SequenceItem item in _currentSequenceItems)
		{
			if (item != null)
			{
				item.ItemDisable();
			}
		}
	}


	private void AdvanceSequence()
	{
		// The old step is torn down first. If that teardown ran a queued terminate, the sequence
		// has ended and no new step is created.
		DestroyCurrentSequenceItem();

		if (_sequenceEnded)
			return;

		bool anyMoreSequenceItems = SelectNextSequenceItem();
		if (anyMoreSequenceItems)
		{
			EnableSequenceItems();
		}
		else
		{
			End();
		}
	}

	private void DestroyCurrentSequenceItem()
	{
		if (_destroyingSequenceItems || _currentSequenceItems == null)
		{
			return;
		}
		_destroyingSequenceItems = true;

		DisableSequenceItems();

		// Unity defers object destruction. When the items' OnDestroy runs later it calls
		// ItemDisable again, which does nothing because the items are already disabled.
		Destroy(_currentSequenceItemGameObject);

		_currentSequenceItemGameObject = null;
		_currentSequenceItems = null;
		_sequenceItemsEnabledCount = 0;

		_destroyingSequenceItems = false;

		if (_queueTerminate)
		{
			_queueTerminate = false;
			TerminateSequence();
		}
	}


	private bool SelectNextSequenceItem()
	{
		_currentItemIndex++;

		// Disabled entries are skipped; running past the end means the sequence is complete.
		while (_currentItemIndex < _sequenceItemList.Length)
		{
			if (_sequenceItemList[_currentItemIndex].isEnabled)
			{
				break;
			}
			_currentItemIndex++;
		}

		if (_currentItemIndex >= _sequenceItemList.Length)
		{
			SendFteAnalytic(true, _skipUI);

			return false;
		}

		if (_sequenceItemList[_currentItemIndex].sequenceItemPrefab == null)
		{
			string error = "Null sequence item encountered.";
			DebugLog.LogError(error);
			throw new Exception(error);
		}
		GameObject itemGameObjectPrefab = _sequenceItemList[_currentItemIndex].sequenceItemPrefab;

		_currentSequenceItemGameObject = (GameObject)(GameObject.Instantiate(itemGameObjectPrefab));
		if (_currentSequenceItemGameObject == null)
		{
			string error = "Unable to Instantiate gameObject: " + _sequenceItemList[_currentItemIndex].sequenceItemPrefab.name;
			DebugLog.LogError(error);
			throw new Exception(error);
		}

		if( _dontDestroyOnLoad )
		{
			// This keeps the step across scene loads, and GetParentTransform then leaves it
			// unparented unless an explicit parent is set.
			GameObject.DontDestroyOnLoad(_currentSequenceItemGameObject.gameObject);
		}

		Transform parent = GetParentTransform();
		if( parent != null )
		{
			_currentSequenceItemGameObject.transform.SetParent(parent, false);
		}

		// All SequenceItem components on the prefab root together form one step.
		_currentSequenceItems = _currentSequenceItemGameObject.GetComponents<SequenceItem>().ToList<SequenceItem>();
		if (_currentSequenceItems == null)
		{
			string error = "Unable to get the SequenceItem component for gameObject: " + _currentSequenceItemGameObject.name;
			DebugLog.LogError(error);
			throw new Exception(error);
		}

		// Only the first SequenceItemUI's step name is reported, and only when the entry's prefab
		// has one and UI is not being skipped.
		if (ShouldItemReportFTEAnalytics(_currentItemIndex) && !_skipUI)
		{
			foreach (SequenceItem sequenceItem in _currentSequenceItems)
			{
				if (!(sequenceItem is SequenceItemUI))
					continue;

				SequenceItemUI itemUI = sequenceItem as SequenceItemUI;
				SendFteAnalytic(false, false, itemUI.AnalyticsStepName);

				break;
			}
		}

		return true;
	}

	private void OnSequenceEvent( SequenceEvent msg )
	{

		// Events for other sequences are ignored, except TERMINATE_ALL, which every listening
		// sequencer obeys.
		if ( msg.SequenceIdentifier != _sequenceId
			&& msg.Event != SequenceEvent.EventType.SEQUENCE_TERMINATE_ALL )
		{
			return;
		}

		switch (msg.Event )
		{
			case SequenceEvent.EventType.SEQUENCE_ITEM_STOP:
				{
					// For example, a step with two items advances on the second stop event. A
					// count below zero means more stops arrived than items were enabled, and it is
					// logged.
					_sequenceItemsEnabledCount--;
					if (_sequenceItemsEnabledCount <= 0)
					{
						if (_sequenceItemsEnabledCount < 0)
						{
							DebugLog.LogError("_sequenceItemsEnabledCount is less than zero.");
						}
						AdvanceSequence();
					}
				}
				break;
			case SequenceEvent.EventType.SEQUENCE_TERMINATE:
				TerminateSequence();
				break;
			case SequenceEvent.EventType.SEQUENCE_TERMINATE_ALL:
				TerminateSequence();
				break;
			default:
				break;
		}

	}

	private void OnSkippingCinematic(SkippingCinematic msg)
	{
		if (_showMarkerPopupOnSkip)
		{
			Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_SHOW_MAP_MARKER_UI_ON_LOAD });
		}
	}

	private void SendFteAnalytic(bool completed, bool skipped, string stepName = null)
	{
		if (completed)
		{
			// A completion record always uses this fixed step name.
			stepName = "sequence_complete";
		}

		float time = Time.time;
		Dictionary<string, object> values = AnalyticsManager.BuildCommonMetricsDictionary();
		// When the analytics name is empty, the sequence id is reported instead.
		values["sequence_name"] = (string.IsNullOrEmpty(_analyticsSequenceName) ? _sequenceId : _analyticsSequenceName);
		values["tutorial_step_name"] = stepName;

		int sequenceUIStep = GetSequenceUIStepForItem(_currentItemIndex);
		AnalyticsManager.TrackFteFlow(
			sequenceUIStep,
			completed,
			skipped,
			(int)(time - _previousAnalyticTime),
			values
		);
		_previousAnalyticTime = time;
	}

	private int GetSequenceUIStepForItem(int itemIndex)
	{
		int sequenceUIStep = 0;

		// This counts the reporting entries at indices 0 through itemIndex, capped at the list
		// length. For example, entries [UI, plain, UI] with itemIndex 2 give 2; at completion the
		// index equals the length, so every entry is counted.
		for (int index = 0; index <= itemIndex && index < _sequenceItemList.Length; index++)
		{
			if (ShouldItemReportFTEAnalytics(index))
			{
				sequenceUIStep++;
			}
		}

		return sequenceUIStep;
	}

	private bool ShouldItemReportFTEAnalytics(int itemIndex)
	{
		if (itemIndex < _sequenceItemList.Length)
		{
			// Only the prefab root is checked for a SequenceItemUI.
			return _sequenceItemList[itemIndex].sequenceItemPrefab.GetComponent<SequenceItemUI>() != null;
		}

		return false;
	}

    /// <summary>
    /// An inspector entry holding the step prefab and whether that step runs.
    /// </summary>
    [Serializable]
    private struct SequenceItemInfo
    {
        public GameObject sequenceItemPrefab;
		public bool isEnabled;
    }
}
