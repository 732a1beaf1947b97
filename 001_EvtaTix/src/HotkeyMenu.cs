/*
 * Maps keys to sets of three strings loaded from a hotkeys.json file. While hotkeys are on and the
 * menu is closed, pressing a listed key passes its three strings to the widgets toolbar's
 * CallSetSelections. OpenHotkeyMenu lists the mappings in a panel and sends key presses to
 * SetHotkey until CloseHotkeyMenu is called. ToggleHotkeys turns key handling on and off.
 */
using System.Collections.Generic;
using System.IO;
using EvtaTix.LevelEditor;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public partial class HotkeyMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject _hotkeyMenuPanel = default;

    private bool _editingHotkeys;

    private bool _hotkeysEnabled;

    /// <summary>
    /// Each key is a KeyCode name, and each value must hold at least three strings, read at indices
    /// 0 to 2.
    /// </summary>
    private Dictionary<string, string[]> _hotkeyDictionary;

    private string _fileNameAndPath;

    private void Start()
    {
        _hotkeyDictionary = new Dictionary<string, string[]>();

        // A missing file leaves the empty dictionary in place. If the file's JSON is null the
        // dictionary becomes null, which Update checks for.
        LoadHotkeys();

        _editingHotkeys = false;
        _hotkeysEnabled = true;
    }
    
    [SerializeField] private WidgetsToolbarController _widgetsToolbarControllerRef = default;
   
    private void Update()
    {
       if ((Input.anyKeyDown) && _hotkeysEnabled)
       {
            if (!_editingHotkeys)
            {
                if (_hotkeyDictionary == null)
                    return;

                foreach (var hotkey in _hotkeyDictionary)
                {
                    // Every entry is parsed again on each key press, and a key that is not a
                    // KeyCode name makes Enum.Parse throw.
                    KeyCode selectedKey = (KeyCode)System.Enum.Parse(typeof(KeyCode), hotkey.Key);

                    if (Input.GetKeyDown(selectedKey))
                    {
                        _widgetsToolbarControllerRef.CallSetSelections(hotkey.Value[0], hotkey.Value[1], hotkey.Value[2]);
                    }
                }
            }
            else
            {
                SetHotkey();
            }
        }
    }
    [SerializeField] private GameObject _hotkeyPrefab = default;
    public void OpenHotkeyMenu()
    {
        // Rebuilds the panel from scratch: the first row is a header, then one row per mapping
        // with the key and its three strings in the prefab's child Texts 0 to 3.
        foreach (Transform child in _hotkeyMenuPanel.transform)
        {
            Destroy(child.gameObject);
        }
        
        _hotkeyMenuPanel.SetActive(true);

        _editingHotkeys = true;

        GameObject newHotkey = Instantiate(_hotkeyPrefab, _hotkeyMenuPanel.transform) as GameObject;
        
        newHotkey.transform.GetChild(0).GetComponent<Text>().text = "Key \nPress Esc to close.";

        foreach (var hotkey in _hotkeyDictionary)
        {
            newHotkey = Instantiate(_hotkeyPrefab, _hotkeyMenuPanel.transform) as GameObject;
            newHotkey.transform.GetChild(0).GetComponent<Text>().text = hotkey.Key;
            newHotkey.transform.GetChild(1).GetComponent<Text>().text = hotkey.Value[0];
            newHotkey.transform.GetChild(2).GetComponent<Text>().text = hotkey.Value[1];
            newHotkey.transform.GetChild(3).GetComponent<Text>().text = hotkey.Value[2];

        }
    }

    public void CloseHotkeyMenu()
    {
        _hotkeyMenuPanel.SetActive(false);
        _editingHotkeys = false;
    }

    private void LoadHotkeys()
    {
        if (Application.isEditor)
        {
            // In the editor the file sits under the project's Assets folder tree, and in a build
            // it sits directly under the data folder.
            _fileNameAndPath = Application.dataPath + "/Redemption/Scripts/LevelEditor/hotkeys.json";
        }
        else
        {
            _fileNameAndPath = Application.dataPath + "/hotkeys.json";
        }

        if (File.Exists(_fileNameAndPath))
        {
            string fileContents = File.ReadAllText(_fileNameAndPath);
            _hotkeyDictionary = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(fileContents);
        }
    }

    private void SaveHotkeys()
    {
        // Writes indented JSON with nulls left out, over the path chosen by LoadHotkeys, so
        // LoadHotkeys must have run first.
        string settings = string.Empty;

        settings = JsonConvert.SerializeObject(
                    _hotkeyDictionary,
                    Formatting.Indented,

                    new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });

        File.WriteAllText(_fileNameAndPath, settings);
        Debug.Log(_fileNameAndPath);
    }
    
    [SerializeField] 
    private Toggle _hotkeyToggle = default;
    public void ToggleHotkeys()
    {
        _hotkeysEnabled = !_hotkeysEnabled;

        // The on/off state shows as the toggle image's colour and as the interactable flag of the
        // Button on this same GameObject, which must exist.
        if (_hotkeysEnabled)
        {
            _hotkeyToggle.image.color = Color.white;
            gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
            _hotkeyToggle.image.color = Color.red;
            gameObject.GetComponent<Button>().interactable = false;
        }
    }
}
