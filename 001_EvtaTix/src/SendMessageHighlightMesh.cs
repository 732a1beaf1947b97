using System;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using Mg3.Kernel;
using Match3.Utilities;
using Mg3.TowerGrid;
using Mg3.Quest;

[Serializable]
public class HighlightMeshInfo {
    public enum HighlightType
    {
        Off,
        On
    }

    /// <summary>
    /// On enables the highlight and Off disables it.
    /// </summary>
    public HighlightType Highlight;
    public string GameObjectName;
    public float Duration;
    public bool HideOnDisable;
    /// <summary>
    /// Forwarded unchanged as enableCinematicTouchEvent in the EnableMeshHighlight event.
    /// </summary>
    public bool EnableCinematicTouchEvent;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageHighlightMesh : Slate.ActionClips.SendMessage<HighlightMeshInfo> {

}
