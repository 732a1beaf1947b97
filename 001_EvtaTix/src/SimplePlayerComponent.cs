using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player shown by name and picture (a row of WinnerListPanel).
/// </summary>
public class SimplePlayerComponent : ComponentController
{
    [SerializeField]
    private Text _name;
    [SerializeField]
    private Image _picture;

    public void Init(string playerName, Sprite picture)
    {
        base.Init();

        _name.text = playerName;
        _picture.sprite = picture;
    }
}
