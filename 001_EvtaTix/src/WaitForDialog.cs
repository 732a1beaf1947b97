/*
 * Director clip that keeps the cutscene from running past this clip until a
 * SEQUENCE_ITEM_CONTINUE_CINEMATIC sequence event arrives. On its first entry in play mode with a
 * GameCanvas present, it subscribes to sequence events and caps the root's current time at
 * endTime, with startTime as the reset point. The continue event turns the cap off. OnExit
 * unsubscribes and rearms the clip for its next entry.
 */
using UnityEngine;
using Slate;
using Match3.Utilities;

/// <summary>
/// Wait for the UI dialog before continuing
/// </summary>
[Name("Wait For Dialog")]
[Category("Cinematics")]
[DescriptionAttribute("Wait for the UI dialog before continuing")]
public class WaitForDialog : DirectorActionClip
{
    /// <summary>
    /// Stops repeated OnEnter calls from subscribing twice or resetting the cap before OnExit runs.
    /// </summary>
    bool _initialized = false;

    [HideInInspector] [SerializeField] float _length = 2;
    public override float length
    {
        get { return _length; }
        set { _length = value; }
    }

    // looping by default.  this just keeps this action going.
    bool _loop = true;

    /// <summary>
    /// Unsubscribes even if the clip is destroyed without an exit.
    /// </summary>
    void OnDestroy()
    {
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
    }

    protected override void OnEnter()
    {
        if (_initialized)
        {
            return;
        }

        if (!Application.isPlaying || !SingletonGameObject<GameCanvas>.Exists)
        {
            return;
        }

        if (_loop)
        {
            Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
        }

        root.capCurrentTime = true;
        root.currentTimeCap = endTime;
        root.resetCapTime = startTime;

        _initialized = true;
    }

    protected override void OnExit()
    {
        if (!Application.isPlaying || !SingletonGameObject<GameCanvas>.Exists)
        {
            return;
        }

        // Skipped outside play mode or without GameCanvas, matching the conditions under which
        // OnEnter subscribed.
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
        _initialized = false;
        // Rearms _loop so the next entry subscribes again after a continue event cleared it.
        _loop = true;
    }

    private void OnSequenceEvent(SequenceEvent msg)
    {
        if (msg.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC)
        {
            // Turning the cap off lets playback move past endTime.
            _loop = false;
            root.capCurrentTime = false;
        }
    }
}
