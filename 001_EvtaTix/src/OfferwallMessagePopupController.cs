/*
 * Popup controller type with no members of its own.
 */
using EvtaTix;
using EvtaTix.Ads;
using UnityEngine;
using UnityEngine.UI;

public class OfferwallMessagePopupController : PopupController
{
}
