/*
 * Fills one text field with a list that has one tab-indented "- message" line per entry. The text
 * is cleared first, so null or empty input leaves it blank.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class WarningMessage : MonoBehaviour
{
    [SerializeField]
    private Text _warningMsg;

    public void Init(List<string> messages)
    {
        this._warningMsg.text = string.Empty;
        if (messages == null || messages.Count == 0)
        {
            return;
        }

        foreach (var message in messages)
        {
            this._warningMsg.text += "\t - " + message + "\n";
        }
    }
}
