using System;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using Mg3.Kernel;
using Match3.Utilities;
using Mg3.TowerGrid;
using Mg3.Quest;

[Serializable]
public class ScreenFadeInfo {
    public enum FadeTypeParameter
    {
        FadeIn,
        FadeOut
    }

    /// <summary>
    /// FadeIn fades to transparent and FadeOut fades to opaque.
    /// </summary>
    public FadeTypeParameter FadeType;
    public float Duration;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageScreenFade : Slate.ActionClips.SendMessage<ScreenFadeInfo> {

}
