/*
 * A toggle whose background darkens while it is on; it exposes the toggle state and the label text
 * to ToolbarController. SetInitialColor records the off color and derives the on color, and
 * SetColor applies whichever one matches the toggle.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Toggle))]
public class ToggleButton : MonoBehaviour
{
    [SerializeField]
    private Toggle _toggle;

    [SerializeField]
    private Image _bkImg;

    [SerializeField]
    private Text _btnText;

    [SerializeField]
    private Image _btnImg;

    private Color _originalColor;

    private Color _pressedColor;

    public bool IsOn
    {
        get
        {
            return this._toggle.isOn;
        }
    }

    /// <summary>
    /// ToolbarController sets the text before any image, so the option name is still returned after
    /// SetImage hides the label.
    /// </summary>
    public string Option
    {
        get
        {
            return this._btnText.text;
        }
    }

    /// <summary>
    /// Start runs after creation-time calls such as SetInitialColor and reuses the current
    /// background as the off color. For a button that is off, that is the color already set.
    /// </summary>
    private void Start()
    {
        this.SetInitialColor(this._bkImg.color);
    }

    public void OnToggle()
    {
        this.SetColor();
    }
    
    public void SetText(string text)
    {
        this._btnText.text = text;
    }

    public void SetImage(Sprite img)
    {
        this._btnImg.gameObject.SetActive(true);
        this._btnText.gameObject.SetActive(false);

        this._btnImg.sprite = img;
    }

    public void SetInitialColor(Color color)
    {
        this._originalColor = color;
        // RGB is scaled to 70% and alpha is kept, e.g. (1, 0.5, 0.2, 0.8) gives (0.7, 0.35, 0.14,
        // 0.8).
        this._pressedColor = this._originalColor * new Color(0.7f, 0.7f, 0.7f, 1);

        this.SetColor();
    }
    
    public void SetGroup(ToggleGroup group)
    {
        this._toggle.group = group;
    }

    public void SetToggle(bool isOn)
    {
        this._toggle.isOn = isOn;
        // Recolors directly after setting isOn, so the background matches the new state at once.
        this.OnToggle();
    }

    private void SetColor()
    {
        if (this._toggle.isOn)
        {
            this._bkImg.color = this._pressedColor;
        }
        else if (!this._toggle.isOn)
        {
            this._bkImg.color = this._originalColor;
        }
    }
}
