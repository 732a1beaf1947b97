/*
 * One name-and-amount row in an item list; the owner passes callbacks to Init, and the row reports
 * deletion and amount edits through them, keyed by the item name.
 */
using EconomyEditorSpace;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemForList : MonoBehaviour
{

    [SerializeField]
    Text _nameText;

    [SerializeField]
    InputField _amountInput;

    Action<string> _onDelete;
    Action<string, int> _onValueChange;

    /// <summary>
    /// Leaves the amount field as it is in the prefab.
    /// </summary>
    public void Init(string itemName, Action<string> deleteCallback, Action<string, int> valueChangeCallback)
    {
        _nameText.text = itemName;
        name = itemName;

        _onDelete = deleteCallback;
        _onValueChange = valueChangeCallback;
    }

    public void Init(string itemName, int amount, Action<string> deleteCallback, Action<string, int> valueChangeCallback)
    {
        _nameText.text = itemName;
        name = itemName;
        _amountInput.text = amount.ToString();

        _onDelete = deleteCallback;
        _onValueChange = valueChangeCallback;
    }


    public void Delete()
    {
        // The callback runs before the row is destroyed and receives the displayed name.
        _onDelete.Invoke(_nameText.text);
        Destroy(gameObject);
    }

    public void AmountChange()
    {
        // Rejected input is reported as 0, and the field is reset to show 0.
        if (!EconomyEditor.Instance.CheckIfIntWasEntered(_amountInput.text))
        {
            _amountInput.text = "0";
            _onValueChange.Invoke(_nameText.text, 0);
            return;
        }

        _onValueChange.Invoke(_nameText.text, int.Parse(_amountInput.text));
    }
}
