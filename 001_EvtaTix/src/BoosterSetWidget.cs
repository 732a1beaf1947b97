using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// The row of in-level booster buttons on the board's HUD: one button for each booster the level
/// allows (those used on the board, not the pre-level ones).
/// </summary>
public class BoosterSetWidget : MonoBehaviour
{
    private readonly Dictionary<BoosterType, BoosterButtonComponent> _buttons = new Dictionary<BoosterType, BoosterButtonComponent>();

    public void Init()
    {
        LevelProfile level = LevelManager.Instance.AllLevelInfos;
        if (level == null)
        {
            return;
        }

        bool freeBoosterActive = PassivePower.Exists && PassivePower.Instance.IsPowerActive()
            && PassivePower.Instance.Data.Type == PassivePowerType.FreeBooster;
        foreach (BoosterType type in level.AllowedBoosters)
        {
            if (type >= BoosterType.MATCH5_RANDOM_REPLACEMENT || _buttons.ContainsKey(type))
            {
                continue;
            }

            BoosterButtonComponent button = SingletonGameObject<UIManager>.Instance.AddComponent<BoosterButtonComponent>(gameObject);
            if (button == null)
            {
                continue;
            }

            button.Init(type, freeBoosterActive && PassivePower.Instance.Data.FreeBooster == type);
            _buttons[type] = button;
        }
    }

    public BoosterButtonComponent GetBoosterButtonComponent(BoosterType type)
    {
        BoosterButtonComponent button;
        _buttons.TryGetValue(type, out button);
        return button;
    }

    /// <summary>
    /// Brings each button's count up to date (after a booster was used for free).
    /// </summary>
    public void ButtonCleanup()
    {
        // At the HUD's teardown the board's session is gone, and with it the counts to show; or, the player
        // quitting, the game manager with the store's counts (the level editor's counts need none).
        if (!BoardManager.Exists || BoardManager.Instance.CurrentSession == null
            || (!BoardManager.Instance.CurrentSession.LevelEditingEnabled && EvtaTix.Store.GameStoreData.Instance == null))
        {
            return;
        }

        foreach (BoosterButtonComponent button in _buttons.Values)
        {
            if (button != null)
            {
                button.Refresh();
            }
        }
    }
}
