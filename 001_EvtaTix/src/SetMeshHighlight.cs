using UnityEngine;

/// <summary>
/// Enables sequence items to highlight mesh.
/// </summary>
public class SetMeshHighlight : SequenceItem
{
	/// <summary>
	/// The name of the game object holding the mesh renderer.
	/// </summary>
	[SerializeField] private string _gameObjectName;
	/// <summary>
	/// the duration of the effect.
	/// </summary>
	[SerializeField] private float _duration;
	/// <summary>
	/// If we want to enable or disable the effect.
	/// </summary>
	[SerializeField] private bool _enable;
	/// <summary>
	/// Determines if the game object should be in active on disable of the sequence item.
	/// </summary>
	[SerializeField] private bool _hideGameObjectOnDisable;
	/// <summary>
	/// If the effect should be removed when the cinematic continues.
	/// </summary>
	[SerializeField] private bool _enableCinematicTouchEvent;
	/// <summary>
	/// Don't make the sequence item complete until after the mesh highlight is done
	/// </summary>
	[SerializeField] private bool _waitForTouchEvent = false;
	/// <summary>
	/// Enables or disables the highlight
	/// </summary>
	protected override void Enable()
	{
		RaiseHighlightEvent(_enable);
		// When waiting, the item stays active until a continue-cinematic event arrives; otherwise
		// it completes straight away.
		if(_waitForTouchEvent)
        {
			Events.Instance.AddListener<SequenceEvent>(OnTouchEvent);
		}
        else
        {
			StopSequenceItem();
		}
	}

	protected override void Disable()
	{
		// Removing the listener here covers the case where the item is disabled before the
		// continue event arrives.
		Events.Instance.RemoveListener<SequenceEvent>(OnTouchEvent);
	}

	//if waiting for touch event, stop the sequence item
	void OnTouchEvent(SequenceEvent ev)
    {
		if(ev.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC)
        {
			// On continue the highlight is always switched off, whatever _enable was set to.
			RaiseHighlightEvent(false);
			StopSequenceItem();
        }
    }

	void RaiseHighlightEvent(bool enableHighlight)
	{
		Events.Instance.Raise(new EnableMeshHighlight
		{
			gameObjectName = _gameObjectName,
			duration = _duration,
			enable = enableHighlight,
			hideGameObjectOnDisable = _hideGameObjectOnDisable,
			enableCinematicTouchEvent = _enableCinematicTouchEvent
		});
	}
}
