using System;
using EvtaTix;
using EvtaTix.Match.Core;
using Slate;
using UnityEngine;
using Match3.Utilities;

[Serializable]
public class OpenPopupInfo {
    public enum PopupType
    {
        /// <summary>
        /// The receiver switches on this value; a new member needs a case there or nothing opens.
        /// </summary>
        ConfirmPopupController = 0,
        NewBoosterPopup
    }

    public PopupType Type;

    /// <summary>
    /// Used only by the ConfirmPopupController type; BoosterType is used only by NewBoosterPopup.
    /// </summary>
    public GameObject PopupPrefab;

    public BoosterType BoosterType;

    public string HeaderTerm;
    public string MessageTerm;
    public string ButtonTerm;
    public Vector3 Offset;
}

/// <summary>
/// Class that handles a send message event.
///
/// SendMessage clips are simply those that send messages to all scene actors.
/// Generic version can be assigned any type and automatically the corresponding clip inspector can be used. 
/// </summary>
public class SendMessageOpenPopup : Slate.ActionClips.SendMessage<OpenPopupInfo> {

}
