/*
 * Sequence step that stays active until a CharacterReachedMarker event arrives and then reports
 * itself stopped; it listens only between Enable and Disable.
 */
using UnityEngine;
using EvtaTix.Utilities;
using EvtaTix.Match.Core;

public class Block3DMapInput : SequenceItem
{
    protected override void Enable()
    {
        Events.Instance.AddListener<CharacterReachedMarker>(MarkerReached);
    }

    protected override void Disable()
    {
        Events.Instance.RemoveListener<CharacterReachedMarker>(MarkerReached);
    }

    private void MarkerReached(CharacterReachedMarker ev)
    {
        StopSequenceItem();
    }
}
