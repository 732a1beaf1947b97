using System;
using UnityEngine;

/// <summary>
/// The hotkey menu's editing: while it is open, a key pressed is bound to the widgets toolbar's three
/// selections of the moment and the menu is drawn again; Escape saves the hotkeys and closes it.
/// </summary>
public partial class HotkeyMenu
{
    private void SetHotkey()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SaveHotkeys();
            CloseHotkeyMenu();
            return;
        }

        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
        {
            if (key == KeyCode.None || key >= KeyCode.Mouse0 || !Input.GetKeyDown(key))
            {
                continue;
            }

            _hotkeyDictionary[key.ToString()] = new[]
            {
                _widgetsToolbarControllerRef.ReturnFirstToolbarSelection(),
                _widgetsToolbarControllerRef.ReturnSecondToolbarSelection(),
                _widgetsToolbarControllerRef.ReturnThirdToolbarSelection()
            };
            OpenHotkeyMenu();
            return;
        }
    }
}
