using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friends whose highest level is at one point of the journal's map: the first friend's picture
/// and how many they are.
/// </summary>
public class FriendsProgressComponent : ComponentController
{
    [SerializeField] private Image _picture;
    [SerializeField] private Text _count;

    public void Init(List<string> facebookIds)
    {
        _count.text = facebookIds.Count.ToString();
        if (facebookIds.Count > 0)
        {
            SocialManager.Instance.GetFriendTexture(facebookIds[0], delegate (Texture2D texture)
            {
                _picture.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            });
        }
    }
}
