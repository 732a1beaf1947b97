using System;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using Mg3.Kernel;
using Match3.Utilities;
using Mg3.TowerGrid;
using Mg3.Quest;

[Serializable]
public class BeginSequenceInfo {
    /// <summary>
    /// Id raised as SequenceIdentifier in a SELECT_SEQUENCE event.
    /// </summary>
    public string SequenceId;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageBeginSequence : Slate.ActionClips.SendMessage<BeginSequenceInfo> {

}
