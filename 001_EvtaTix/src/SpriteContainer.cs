/*
 * Stores string ids paired with sprites as an asset and finds sprites by id.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Core/Sprite Container")]
public sealed class SpriteContainer : ScriptableObject {
    [System.Serializable]
    private class SpriteItem {
        public string ID;
        public Sprite Sprite;
    }

    [SerializeField]
    private SpriteItem[] _items;

    public Sprite FindSprite(string id)
    {
        // Array.Find yields null when no id matches, so check ContainsSprite first; on duplicate
        // ids the first match wins.
        return Array.Find(_items, (SpriteItem x) => x.ID == id).Sprite;
    }

    public bool ContainsSprite(string id)
    {
        return Array.Exists(_items, (SpriteItem x) => x.ID == id);
    }

    public Sprite GetRandom()
    {
        // The upper bound of Random.Range is exclusive, so any item can be picked; an empty array
        // throws.
        int num = UnityEngine.Random.Range(0, _items.Length);
        return _items[num].Sprite;
    }
}
