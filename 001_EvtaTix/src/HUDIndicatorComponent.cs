/*
 * Holds serialized references for a HUD indicator's banner, dialog, character, localized texts and
 * buttons, and exposes each through a read-only property with no logic of its own.
 */
using EvtaTix;

using UnityEngine;
using UnityEngine.UI;

using I2.Loc;

public class HUDIndicatorComponent : MonoBehaviour
{
	#region Editor Fields
	[SerializeField]
	private GameObject _banner;
	[SerializeField]
	private Localize _localizedHeader;
	[SerializeField]
	private Localize _localizedMessage;
	[SerializeField]
	private GameObject _indicator;
	[SerializeField]
	private GameObject _dialogBox;
	[SerializeField]
	private Button _exitButton;
	[SerializeField]
	private Localize _localizedExitString;
	[SerializeField]
	private GameObject _character;
	[SerializeField]
	private Button _confirmButton;
	
	public GameObject Banner { get { return _banner; } }
	public Localize LocalizedHeader { get { return _localizedHeader; } }
	public Localize LocalizedMessage { get { return _localizedMessage; } }
	public GameObject Indicator { get { return _indicator; } }
	public GameObject DialogBox { get { return _dialogBox; } }
	public Button ExitButton { get { return _exitButton; } }
	public Localize LocalizedExitString { get { return _localizedExitString; } }
	public GameObject Character { get { return _character; } }
	public Button ConfirmButton { get { return _confirmButton; } }
	#endregion
}
