/*
 * Manages the exchange-rate list in the economy editor. RefreshItems rebuilds a dropdown of items
 * that can still get a rate: keys of EditorEconomyData.itemTags whose name contains PIECE or TOKEN
 * and that have no entry in exchangeRates, with a "Select Item" placeholder at index 0.
 * MakeNewExchangeRate and SpawnBuildableRate add a rate of 0 to the shared dictionary and spawn an
 * ExchangeRate row named after the item, and TotallyRemoveExchangeRate deletes both the entry and
 * the matching rows. After each refresh an empty exchangeRates is set to null, so each writer here
 * creates the dictionary when it is null.
 */
using EconomyEditorSpace;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeRatePanel : MonoBehaviour
{
    [SerializeField]
    GameObject _exchangeRateSpawnPrefab;
    public Transform ContentTransform;

    [SerializeField]
    List<string> _existingExchangeRates;
    [SerializeField]
    List<string> _possibleExchangeRates;
    [SerializeField]
    Dropdown _newExchangeRateSelect; 

    public void RefreshItems()
    {
        _possibleExchangeRates = new List<string>();
        _existingExchangeRates = new List<string>();

        Dictionary<string, int> existingExchangeRates = new Dictionary<string, int>();

        // With no rates yet, every PIECE or TOKEN item is offered; _existingExchangeRates is still
        // empty here, so its Contains test always passes.
        if(EconomyEditor.Instance.EditorEconomyData.exchangeRates == null)
        {
            if(EconomyEditor.Instance.EditorEconomyData.itemTags == null)
            { 
                return;
            }
            else
            {
                foreach (string key in EconomyEditor.Instance.EditorEconomyData.itemTags.Keys)
                {
                    if (key.Contains("PIECE") || key.Contains("TOKEN"))
                    {
                        if (!_existingExchangeRates.Contains(key))
                        {
                            _possibleExchangeRates.Add(key);
                        }
                    }
                }
            }

            // The placeholder sits at index 0 so that a dropdown value is also an index into
            // _possibleExchangeRates.
            _possibleExchangeRates.Insert(0, "Select Item");
            _newExchangeRateSelect.ClearOptions();
            _newExchangeRateSelect.AddOptions(_possibleExchangeRates);
            _newExchangeRateSelect.value = 0;
            _newExchangeRateSelect.RefreshShownValue();

            return;
        }

        existingExchangeRates = EconomyEditor.Instance.EditorEconomyData.exchangeRates;

        foreach (KeyValuePair<string, int> entry in existingExchangeRates)
        {
            _existingExchangeRates.Add(entry.Key);
        }

        foreach (string key in EconomyEditor.Instance.EditorEconomyData.itemTags.Keys)
        {
            if (key.Contains("PIECE") || key.Contains("TOKEN"))
            {
                if (!_existingExchangeRates.Contains(key))
                {
                    _possibleExchangeRates.Add(key);
                }
            }
        }

        _possibleExchangeRates.Insert(0, "Select Item");
        _newExchangeRateSelect.ClearOptions();
        _newExchangeRateSelect.AddOptions(_possibleExchangeRates);
        _newExchangeRateSelect.value = 0;
        _newExchangeRateSelect.RefreshShownValue();

        // An emptied dictionary becomes null, matching the null checks at the top of this method
        // and in the writers below.
        if (EconomyEditor.Instance.EditorEconomyData.exchangeRates.Count == 0)
        {
            EconomyEditor.Instance.EditorEconomyData.exchangeRates = null; 
        }
    }

    public void MakeNewExchangeRate()
    {
        // The shown caption, not the index, is compared against the placeholder text.
        if(_newExchangeRateSelect.captionText.text != "Select Item")
        {
            GameObject spawn = GameObject.Instantiate(_exchangeRateSpawnPrefab, ContentTransform) as GameObject;

            // The placeholder keeps the indexes aligned: with options Select Item and X_TOKEN,
            // value 1 picks _possibleExchangeRates[1], which is X_TOKEN.
            string newRate = _possibleExchangeRates[_newExchangeRateSelect.value];
            spawn.name = newRate; 

            if(EconomyEditor.Instance.EditorEconomyData.exchangeRates != null)
            {
                EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(newRate, 0);
            }
            else
            {
                EconomyEditor.Instance.EditorEconomyData.exchangeRates = new System.Collections.Generic.Dictionary<string, int>();
                EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(newRate, 0);
            }

            spawn.GetComponent<ExchangeRate>().PassInfo(newRate, 0);

            // The rebuild drops the new item from the choices because it now has a rate.
            RefreshItems();
        }
    }

    /// <summary>
    /// rateName must not have a rate yet, because Dictionary.Add throws on an existing key.
    /// </summary>
    public void SpawnBuildableRate(string rateName)
    {
        GameObject spawn = GameObject.Instantiate(_exchangeRateSpawnPrefab, ContentTransform) as GameObject;
        spawn.name = rateName;

        if (EconomyEditor.Instance.EditorEconomyData.exchangeRates != null)
        {
            EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(rateName, 0);
        }
        else
        {
            EconomyEditor.Instance.EditorEconomyData.exchangeRates = new System.Collections.Generic.Dictionary<string, int>();
            EconomyEditor.Instance.EditorEconomyData.exchangeRates.Add(rateName, 0);
        }

        spawn.GetComponent<ExchangeRate>().PassInfo(rateName, 0);

        _existingExchangeRates.Add(rateName);

        RefreshItems();
    }

    public void TotallyRemoveExchangeRate(string rateName)
    {
        // This first refresh may turn an empty dictionary into null, and the next check then
        // treats that as nothing to remove.
        RefreshItems();

        if (EconomyEditor.Instance.EditorEconomyData.exchangeRates == null)
        {
            return;
        }

        if (!EconomyEditor.Instance.EditorEconomyData.exchangeRates.ContainsKey(rateName))
        {
            return;
        }

        EconomyEditor.Instance.EditorEconomyData.exchangeRates.Remove(rateName);

        // Rows are matched by GameObject name, which the spawn code and ExchangeRate.PassInfo both
        // set to the rate name.
        foreach (Transform rateTransform in ContentTransform)
        {
            if (rateTransform.gameObject.name == rateName)
            {
                Destroy(rateTransform.gameObject);
            }
        }

        RefreshItems();
    }
}
