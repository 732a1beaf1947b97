#region Using Statements
using System.Collections.Generic;
using UnityEngine;
#endregion // Using Statements


// The SequenceManager ( formerly FTUEManager) handles the playing of sequences identified by FTUE_ID's ... where the play mode is InProgess or Silent.
// Since most sequences go away when the scene does, there is a special mode which persists a sequence across just one load,
// which we will lovingly refer to as Persistence.
// Lastly, if the play mode is given as Scheduled, the FTUE is scheduled to be activated after loading the scene (so the sequence triggers are known)
public class SequenceManager : SingletonGameObject<SequenceManager>
{
    // I realize this may seem somewhat secure that you can hack it and get a bunch of free goods or something,
    // but I'm fairly certain the amount you can potentially get is so tiny that its not worthwhile ... We did need
    // a reason not to rely on the server data (which is not available by the needed time).
    struct SequenceRuntimeInfo
    {
        public int runCount;
    }
    /// <summary>
    /// Run counts live only in memory, so they reset on application restart and on a new process.
    /// </summary>
    Dictionary<string, SequenceRuntimeInfo> _sequenceRunTimeInfo = new Dictionary<string, SequenceRuntimeInfo>();
	Queue<string> _postLoadSequences = new Queue<string>();
    List<string> _runningSequences = new List<string>();

    public bool IsSequenceRunning
    {
        get { return (_runningSequences.Count > 0) ; }
    }

	#region MonoBehaviour Methods

	void Awake()
	{
        Init();
		Events.Instance.AddListener<ApplicationRestartEvent>( HandleApplicationRestart );
		Events.Instance.AddListener<SequenceEvent>( HandleSequenceEvent );
		Events.Instance.AddListener<SceneEvent>( HandleSceneEvent );
	}

	public override void OnDestroy()
	{
		Events.Instance.RemoveListener<SceneEvent>( HandleSceneEvent );
		Events.Instance.RemoveListener<SequenceEvent>( HandleSequenceEvent );
		Events.Instance.RemoveListener<ApplicationRestartEvent>( HandleApplicationRestart );
		base.OnDestroy();
	}

    #endregion MonoBehaviour Methods

    void Init()
    {
        _sequenceRunTimeInfo.Clear();
		_postLoadSequences.Clear();
    }

	void HandleApplicationRestart( ApplicationRestartEvent msg )
    {
        Init();
    }

    void HandleSequenceEvent(SequenceEvent sequenceEvent)
    {
        switch (sequenceEvent.Event)
        {
            case SequenceEvent.EventType.SELECT_SEQUENCE:
                {
                    BeginSequence(sequenceEvent.SequenceIdentifier, sequenceEvent.PersistSequenceAcrossLoads, sequenceEvent.callback);
                }
                break;
			case SequenceEvent.EventType.QUEUE_SELECT_SEQUENCE_POST_LOAD:
				{
					QueueSequence( sequenceEvent.SequenceIdentifier );
				}
				break;
            case SequenceEvent.EventType.SEQUENCE_END:
                {
                    // Removes only the first occurrence, so one END event ends only one of several
                    // running instances with the same id.
                    _runningSequences.Remove(sequenceEvent.SequenceIdentifier);
                }
                break;
        }
    }

	void HandleSceneEvent( SceneEvent sceneEvent )
    {
        if (sceneEvent.Event == SceneEvent.EventType.LEVEL_WAS_LOADED)
        {
            SelectQueuedSequences();
        }
    }

	void BeginSequence( string sequenceId, bool dontDestoryOnLoad = false, System.Action callbackOnSequenceComplete = null )
    {
        if (string.IsNullOrEmpty(sequenceId))
        {
            string message = "ERROR: Empty sequence ID is not a valid sequence to begin.";
            throw (new System.Exception(message));
        }

        FTUEItemEntry ftueItem = FTUEContentManager.Instance.GetItem(sequenceId);
        if (ftueItem == null)
        {
            string warningMessage = "ERROR: Could not find FTUE ID in content manager: " + sequenceId;
            EvtaTix.Utilities.DebugLog.LogWarning( warningMessage );
            return;
        }

        GameObjectSequencer sequencer = null;

        SequenceRuntimeInfo sequenceInfo;
        if (!_sequenceRunTimeInfo.TryGetValue(sequenceId, out sequenceInfo))
        {
            sequenceInfo = new SequenceRuntimeInfo();
            // Adds a zero count first. The struct is a value copy, so the incremented copy is
            // written back at the end.
            _sequenceRunTimeInfo.Add( sequenceId, sequenceInfo );
        }

        try
        {
            sequencer = Instantiate( ftueItem.FTUESequence.gameObject ).GetComponent<GameObjectSequencer>();

            if (dontDestoryOnLoad)
            {
                sequencer.gameObject.transform.SetParent(gameObject.transform);
                // It is parented to this manager before DontDestroyOnLoad, so the sequence
                // survives a load alongside the manager.
                DontDestroyOnLoad(sequencer.gameObject);
            }
        }
        catch
        {
            string message = "Unable to Instantiate the sequence with prefab enum: " + sequenceId.ToString();
            throw (new System.Exception(message));
        }

        if (sequencer == null)
        {
            return;
        }

		ContentManager.Instance.LoadTutorialElements();
		sequencer.Begin( sequenceId, sequenceInfo.runCount, dontDestoryOnLoad, callbackOnSequenceComplete );

        _runningSequences.Add(sequenceId);
        // The sequencer gets the run count as it was before this run, so the first run receives 0.
        ++sequenceInfo.runCount;
        _sequenceRunTimeInfo[sequenceId] = sequenceInfo;
    }

    public int GetRunCount(string sequenceId)
    {
        if (_sequenceRunTimeInfo.ContainsKey(sequenceId))
        {
            return (_sequenceRunTimeInfo[sequenceId].runCount);
        }

        return (0);
    }

	void QueueSequence( string sequenceId )
    {
		_postLoadSequences.Enqueue( sequenceId );
    }

    void SelectQueuedSequences()
    {
        // Queued sequences start without persistence or a callback.
        while (_postLoadSequences.Count > 0)
        {
			string sequenceId = _postLoadSequences.Dequeue();
			BeginSequence( sequenceId );
        }
    }

    public bool IsSequenceIdRunning(string sequenceId)
    {
        foreach (string runningSequenceId in _runningSequences)
        {
            if (runningSequenceId == sequenceId)
            {
                return (true);
            }
        }

        return (false);

    }
}
