using EvtaTix.Match.Core;
using EvtaTix.Store;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One booster slot of the pre-level popup: the booster's icon and the player's count of it. A slot
/// whose booster the player has can be tapped to take it into the level (Selected); an INVALID slot
/// stays empty.
/// </summary>
public class PrelevelBoosterComponent : ComponentController
{
    [SerializeField] private Image _icon;
    [SerializeField] private Text _count;
    [SerializeField] private GameObject _selectedMark;
    [SerializeField] private Button _button;

    public BoosterType Type { get; private set; }

    public bool Selected { get; private set; }

    public void Init(BoosterType type)
    {
        Type = type;
        Selected = false;
        _selectedMark.SetActive(false);

        bool valid = type != BoosterType.INVALID;
        _icon.gameObject.SetActive(valid);
        _count.gameObject.SetActive(valid);
        if (valid)
        {
            string itemId = GameStoreUtils.GetItemIdForBoosterType(type);
            _icon.sprite = ContentManager.Instance.GetSprite(itemId);
            _count.text = GameStoreData.Instance.GetItemBalance(itemId).ToString();
        }

        _button.onClick.AddListener(OnClicked);
        EnableInteraction(true);
    }

    public void EnableInteraction(bool enable)
    {
        _button.interactable = enable && Type != BoosterType.INVALID
            && GameStoreData.Instance.GetItemBalance(GameStoreUtils.GetItemIdForBoosterType(Type)) > 0;
    }

    private void OnClicked()
    {
        Selected = !Selected;
        _selectedMark.SetActive(Selected);
    }
}
