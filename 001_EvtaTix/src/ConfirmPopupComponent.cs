/*
 * Holds serialized references for a confirm-style popup's parts and its enter and exit animation
 * states, and exposes each through a read-only property with no logic of its own.
 */
using EvtaTix;

using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class ConfirmPopupComponent : MonoBehaviour
{
	#region Editor Fields
	[SerializeField]
	private Transform _parentForChildren;
	[SerializeField]
	private Localize _localizedHeader;
	[SerializeField]
	private Localize _localizedMessage;	
	[SerializeField]
	private Button _confirmButton;
	[SerializeField]
	private Localize _localizedButton;
	[SerializeField]
	private Image _image;
	[SerializeField]
	private Text _additionalText;
	/// <summary>
	/// Defaults to the portrait enter and exit states unless the inspector sets others.
	/// </summary>
	[SerializeField]
	private PopupAnimationState _popupAnimationEnter = PopupAnimationState.EnterPortrait;
	[SerializeField]
	private PopupAnimationState _popupAnimationExit = PopupAnimationState.ExitPortrait;
	
	public Transform ParentForChildren { get { return _parentForChildren; } }
	public Localize LocalizedHeader { get { return _localizedHeader; } }
	public Localize LocalizedMessage { get { return _localizedMessage; } }
	public Button ConfirmButton { get { return _confirmButton; } }
	public Localize LocalizedButton { get { return _localizedButton; } }
	public Image Image { get { return _image; } }
	public Text AdditionalText { get { return _additionalText; } }
	public PopupAnimationState AnimationEnterState { get { return _popupAnimationEnter; } }
	public PopupAnimationState AnimationExitState { get { return _popupAnimationExit; } }
	#endregion
}
