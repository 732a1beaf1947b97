/*
 * Serializable record of one localized entry, carrying its key, English and translated text,
 * language, context and a flag.
 */
using System;

namespace TorneVik.LocalizeDirectApi
{
    [Serializable]
    public class LocalizedString
    {
        public string Key { get; set; }
        public string EnglishDefaultText { get; set; }
        public string LocalizedValue { get; set; }
        public string LanguageCode { get; set; }
        public bool IsInLocalizeDirect { get; set; }
        public string Context { get; set; }

        public string[] ToJSONArray(string folder)
        {
            // The order is folder, key, English text, localized value. Language, context and flag
            // are left out.
            return new string[] { folder, Key, EnglishDefaultText, LocalizedValue };
        }
    }
}
