using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// I am a button on the editor that toggles a bool for the boosters when they are pressed.
/// </summary>
[RequireComponent(typeof(Toggle))]
[RequireComponent(typeof(Image))]
public class OneTimeUseToggle : MonoBehaviour {

	public Toggle ToggleComp;
	public Color OriginalColor;
	public Color PressedColor;
	[SerializeField]
	private Text _text;
	[SerializeField]
	private GameObject _bundle;
	
	/// <summary>
	/// Sets the toggle without notifying the bundle, only refreshing the color and label.
	/// </summary>
	public void Init(bool isOn)
	{
		ToggleComp.isOn = isOn;
        SetColor();
	}
	public void OnClick()
	{
		// The bundle's one-time-use flag follows the toggle's current state.
		_bundle.GetComponent<Bundle>().SetOneTimeUse(ToggleComp.isOn);
		SetColor();
	}
	
	private void SetColor()
	{
		if (ToggleComp.isOn)
		{
			gameObject.GetComponent<Image>().color = PressedColor;
			_text.text = "True";
		}
		else if(!ToggleComp.isOn)
		{
			gameObject.GetComponent<Image>().color = OriginalColor;
			_text.text = "False";
		}
	}
}
