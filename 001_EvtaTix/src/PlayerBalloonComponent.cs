using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's balloon on the journal's map, at the player's level, with the player's picture.
/// </summary>
public class PlayerBalloonComponent : ComponentController
{
    [SerializeField] private Image _picture;

    public void SetPlayerPicture(Sprite picture)
    {
        _picture.sprite = picture;
    }
}
