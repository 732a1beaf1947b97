/*
 * Shows one reward of a reward map as a row with a name and a min and max amount, and turns the
 * two inputs into one value string for its owner. Init must run first: it fills the fields from
 * the stored value through the parent RewardMap and keeps the delete and change callbacks.
 * AmountChange sends one number when both amounts match and "min:max" when they differ.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class ItemForMap : MonoBehaviour
{
    [SerializeField] Text _nameText;
    [SerializeField] InputField _minAmountInput;
    [SerializeField] InputField _maxAmountInput;

    Action<string> _onDelete;
    Action<string, string> _onValueChange;

    RewardMap _parentMap;

    public void Init(string itemName, string value, RewardMap parentMap, Action<string> deleteCallback, Action<string, string> valueChangeCallback)
    {
        _nameText.text = itemName;
        // The GameObject is named after the reward so an owner can find this row by name, as
        // ItemForRewardTable.TotallyRemoveReward does.
        name = itemName;

        _parentMap = parentMap;

        if (string.IsNullOrEmpty(value))
        {
            _minAmountInput.text = string.Empty;
            _maxAmountInput.text = string.Empty;
        }
        else
        {
            int[] valueList = _parentMap.SplitValueString(value);

            // A single number fills both fields, so a stored "5" shows as 5 to 5.
            if (valueList.Length == 1)
            {
                _minAmountInput.text = valueList[0].ToString();
                _maxAmountInput.text = valueList[0].ToString();
            }
            else
            {
                _minAmountInput.text = valueList[0].ToString();
                _maxAmountInput.text = valueList[1].ToString();
            }
        }

        _onDelete = deleteCallback;
        _onValueChange = valueChangeCallback;
    }

    public void Delete()
    {
        // The name is passed before the row is destroyed, so the owner can still drop the reward
        // from its data.
        _onDelete(_nameText.text);
        Destroy(gameObject);
    }

    public void AmountChange(bool minCheck)
    {
        string sendText = string.Empty;

        if(minCheck)
        {
            if (_minAmountInput.text == string.Empty || _minAmountInput.text == null)
            {
                Debug.Log("input was blank or null");            
            }
            // Only the field being edited is reset to "0" when EconomyEditor's check rejects its
            // text; the other field keeps what was typed.
            if (!SingletonGameObject<EconomyEditor>.Instance.CheckIfIntWasEntered(_minAmountInput.text))
            {
                _minAmountInput.text = "0";
            }
        }
        else if(!minCheck)
        {
            if (_maxAmountInput.text == string.Empty || _maxAmountInput.text == null)
            {
                Debug.Log("input was blank or null");
            }
            if (!SingletonGameObject<EconomyEditor>.Instance.CheckIfIntWasEntered(_maxAmountInput.text))
            {
                _maxAmountInput.text = "0";
            }
        }

        int min = 0;
        int max = 0;

        // Nothing is sent unless both fields parse, so an empty opposite field holds back the
        // update. For min 5 and max 10 the value is "5:10"; for 5 and 5 it is just "5".
        if (int.TryParse(_minAmountInput.text, out min) && int.TryParse(_maxAmountInput.text, out max))
        {
            if (min == max)
            {
                sendText = _minAmountInput.text;
                _onValueChange(_nameText.text, sendText);
            }
            else
            {
                sendText = (_minAmountInput.text + ":" + _maxAmountInput.text);
                _onValueChange(_nameText.text, sendText);
            }
        }
    }
}
