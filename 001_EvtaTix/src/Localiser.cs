using System;
using UnityEngine;
using UnityEngine.UI;
using Pantheon;

[RequireComponent(typeof(Text))]
public sealed class Localiser : MonoBehaviour
{
    public bool ForceCapitals;
    public string Key;

    /// <summary>
    /// Refreshes on every enable, so a label shown again after a language change picks up the new
    /// text.
    /// </summary>
    private void OnEnable()
    {
        UpdateText();
    }

    /// <summary>
    /// Change the term used for localisation and refreshes the label
    /// </summary>
    /// <param name="key">New key term to use</param>
    public void SetTerm(string key)
    {
        Key = key;
        UpdateText();
    }

    /// <summary>
    /// Performs a lookup and replaces the label's value based on Key
    /// </summary>
    public void UpdateText()
    {
        if (string.IsNullOrEmpty(Key))
        {
            return;
        }

        var newText = LocalizationManager.GetString(Key);

        var textComponent = GetComponent<Text>();
        textComponent.text = newText;
        if (ForceCapitals)
        {
            textComponent.text = textComponent.text.ToUpper();
        }
    }

    /// <summary>
    /// The table entry is used as the format pattern. Key is not changed, so a later UpdateText()
    /// or language change puts back the raw entry for Key without the arguments.
    /// </summary>
    public void UpdateText(string key, params object[] param)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        var newText = LocalizationManager.GetString(key);

        var textComponent = GetComponent<Text>();
        textComponent.text = string.Format(newText, param);
        if (ForceCapitals)
        {
            textComponent.text = textComponent.text.ToUpper();
        }
    }
}
