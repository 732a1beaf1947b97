using UnityEngine;

/// <summary>
/// A character's or outfit's content, keyed by its item id: the map and board prefab, its portrait
/// and the campsite button's image.
/// </summary>
[System.Serializable]
public class CharacterItemEntry : ContentItemEntry
{
    public GameObject Prefab;
    public Sprite Portrait;
    public Sprite CustomCampsiteButton;
}
