using UnityEngine;
using System.Linq;
using EvtaTix.Utilities;
using System;

/// <summary>
/// One part of a sequence step. A subclass sets itself up in Enable and must call StopSequenceItem
/// when it is done, or the step never advances.
/// </summary>
public abstract class SequenceItem : MonoBehaviour
{
	private GameObjectSequencer _sequencer;
	public GameObjectSequencer Sequencer { get { return _sequencer; } }

	private bool _enabled;

	protected Canvas Canvas { get { return SingletonGameObject<GameCanvas>.Instance.GetComponent<Canvas>(); } }

    public string SequenceId { get { return _sequencer.SequenceId; } }

    /// <summary>
    /// this SequenceItem should set itself up.  Note that a sequencer item is actually a set of SequenceItems
    /// </summary>
    public void ItemEnable(GameObjectSequencer sequencer)
    {
    	// The sequencer is stored before Enable because Enable may call StopSequenceItem, which
    	// reads SequenceId from it.
    	_sequencer = sequencer;
        _enabled = true;
        Enable();
        Events.Instance.Raise(new SequenceEvent
        {
            Event = SequenceEvent.EventType.SEQUENCE_ITEM_START,
            SequenceIdentifier = SequenceId,
            SequenceItem = this
        });
    }

    /// <summary>
    /// Call this to clean up.
    /// </summary>
    public void ItemDisable()
    {
       // The flag keeps Disable from running twice, once from the sequencer and again from
       // OnDestroy.
       if (_enabled)
        {
            Disable();
            _enabled = false;
        }
    }

    /// <summary>
    /// Cleans itself up.
    /// </summary>
    protected void StopSequenceItem()
    {
        // Stop is sent with the sequence id because the sequencer ignores events for other ids.
        Events.Instance.Raise(new SequenceEvent
        {
            Event = SequenceEvent.EventType.SEQUENCE_ITEM_STOP,
            SequenceIdentifier = SequenceId
        });

    }

	private void OnDestroy()
	{
		ItemDisable();
	}

    /// <summary>
    /// Initializes the things that need to be set
    /// </summary>
    abstract protected void Enable();

    /// <summary>
    /// cleans up
    /// </summary>
    abstract protected void Disable();
}

[Serializable]
public abstract class SequenceItemUI : SequenceItem
{
	[SerializeField]
	private bool _notSkippable;

	[SerializeField]
	private string _analyticsStepName;



	/// <summary>
	/// The skip is recorded first, so the stop that follows can advance past every remaining
	/// skippable item.
	/// </summary>
	public void SkipUI()
	{
		Sequencer.SkipUI(this);
		StopSequenceItem();
	}

	public bool Skippable
	{
		get { return !_notSkippable; }
	}

	public string AnalyticsStepName
	{
		get
		{
			if (!string.IsNullOrEmpty(_analyticsStepName))
			{
				return _analyticsStepName;
			}
			else
			{
				// Remove (Clone) from name while trying to infer name automatically
				return name.Replace("(Clone)", string.Empty);
			}
		}
	}
}
