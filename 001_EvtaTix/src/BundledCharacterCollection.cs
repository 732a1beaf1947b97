using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The characters that ship with the build (Resources/Redemption/UIContent/BundledCharacters), one
/// collection per character with its outfits.
/// </summary>
public class BundledCharacterCollection : ScriptableObject
{
    public List<CharacterContentCollection> Items = new List<CharacterContentCollection>();
}
