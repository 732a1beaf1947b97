/*
 * Localization enums; TranslationFlag bits mark auto-translation, and 0xFF sets every bit, so it
 * covers both Normal (0x01) and Touch (0x02).
 */
using UnityEngine;

namespace I2.Loc
{
    public enum TranslationFlag: byte
    {
        AutoTranslated_Normal   = 0x01,
        AutoTranslated_Touch    = 0x02,
        AutoTranslated_All      = 0xFF
    }

    public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, TextMeshPFont, Object, };
    public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms }
}
