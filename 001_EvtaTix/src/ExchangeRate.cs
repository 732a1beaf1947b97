/*
 * One row of the exchange-rate editor. PassInfo shows an item name and its integer rate, and
 * AssignRate writes edits back into EconomyEditor's shared exchangeRates dictionary, creating the
 * dictionary when it is null. DeleteExchangeRate removes the entry, has the owning
 * ExchangeRatePanel rebuild its dropdown, and destroys the row.
 */
using EconomyEditorSpace;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeRate : MonoBehaviour 
{
    string _exchangeRateName;
    [SerializeField]
    Text _exchangeRateNameText;
    int _rate;
    [SerializeField]
    InputField _rateInput;

    public void PassInfo(string rateName, int rate)
    {
        _exchangeRateName = rateName;
        // The GameObject takes the rate name so ExchangeRatePanel.TotallyRemoveExchangeRate can
        // find this row by name.
        name = _exchangeRateName;
        _exchangeRateNameText.text = _exchangeRateName;
        _rate = rate;
        _rateInput.text = _rate.ToString();
    }

    public void AssignRate()
    {
        // Input that CheckIfIntWasEntered rejects is stored as a rate of 0, and the field is reset
        // to show it.
        if (!EconomyEditor.Instance.CheckIfIntWasEntered(_rateInput.text))
        {
            _rateInput.text = "0";
            _rate = 0;
            UpdateEditorEconomyData();
            return;
        }

        _rate = int.Parse(_rateInput.text);
        UpdateEditorEconomyData();
    }

    public void DeleteExchangeRate()
    {
        EconomyEditor.Instance.EditorEconomyData.exchangeRates.Remove(_exchangeRateName);
        
        // Expects the panel two levels up, on the parent of the content transform; refreshing
        // after the removal offers the item in the dropdown again.
        transform.parent.transform.parent.GetComponent<ExchangeRatePanel>().RefreshItems();

        Destroy(gameObject);
    }

    void UpdateEditorEconomyData()
    {
        if (EconomyEditor.Instance.EditorEconomyData.exchangeRates != null)
        {
            // Removing and then adding replaces the value for a key that already exists.
            if (EconomyEditor.Instance.EditorEconomyData.exchangeRates.ContainsKey(_exchangeRateName))
            {
                EconomyEditor.Instance.EditorEconomyData.exchangeRates.Remove(_exchangeRateName);
                EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(_exchangeRateName, _rate);
            }
            else
            {
                EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(_exchangeRateName, _rate);
            }
        }
        else
        {
            EconomyEditor.Instance.EditorEconomyData.exchangeRates = new System.Collections.Generic.Dictionary<string, int>();
            EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(_exchangeRateName, _rate);
        }
    }
}
