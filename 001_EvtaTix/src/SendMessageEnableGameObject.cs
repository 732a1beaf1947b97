using System;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using Mg3.Kernel;
using Match3.Utilities;
using Mg3.TowerGrid;
using Mg3.Quest;

[Serializable]
public class EnableGameObjectInfo {
    /// <summary>
    /// Passed by name in a GameObjectEnableEvent, so it must match the target object's name.
    /// </summary>
    public string GameObjectName;
    public bool Enable;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageEnableGameObject : Slate.ActionClips.SendMessage<EnableGameObjectInfo> {

}
