using System;
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using UnityEngine;
using Mg3.Kernel;
using Match3.Utilities;
using Mg3.TowerGrid;
using Mg3.Quest;

/// <summary>
/// Payload carrying one or more dialog bubbles that are shown one after another.
/// </summary>
[Serializable]
public class CharacterDialogInfo {
    [Serializable]
    public class DialogInfo {
        public string LocalizedTerm;
        public Vector2 CanvasPosition;
		/// <summary>
		/// Bubble tail angle in degrees, limited in the inspector to one half-turn either way.
		/// </summary>
		[Range(-180f, 180f)]
		public float TailAngle;
        public float TailAngleOffset;
        public bool AutoDestroy;
        public float AutoDestroyDelay;
        public float MaxWidth = 400f;
    }

    /// <summary>
    /// An empty list makes the receiver return at once without raising continue.
    /// </summary>
    public List<DialogInfo> DialogList;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageCharacterDialog : Slate.ActionClips.SendMessage<CharacterDialogInfo> {

}
