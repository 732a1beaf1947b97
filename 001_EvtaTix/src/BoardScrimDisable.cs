/*
 * Instant step that disables the board scrim and reports itself stopped inside Enable, so it never
 * waits.
 */
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using UnityEngine;

public class BoardScrimDisable : SequenceItem
{
    protected override void Enable()
    {
        SingletonGameObject<ScrimController>.Instance.DisableScrim(true);
        StopSequenceItem();
    }

    protected override void Disable()
    {
    }
}
