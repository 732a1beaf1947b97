/*
 * Loads every LocData asset from the Resources "Localization" folder when first needed. String
 * requests are answered from the asset matching the current language code, which can match either
 * the asset's LangCode or its asset name.
 */
using System;
using UnityEngine;

namespace Pantheon
{
    public static class LocalizationManager
    {
        //cache. will never really change, so no need to keep reallocating this array
        private static LocData[] _locData;

        private static LocData CurrentLocData
        {
            get
            {
                // The lookup is repeated on each access and yields null when no asset matches.
                return Array.Find(_locData, x => x.LangCode == LangCode || x.name == LangCode);
            }
        }

        /// <summary>
        /// Stays the default until ChangeLanguage or the unchecked LangCode setter changes it.
        /// </summary>
        private static string _langCode = "en";

        private static bool HasLocDataForLanguage(string lang)
        {
            Load();
            var locData = Array.Find(_locData, x => x.LangCode == lang || x.name == lang);
            return locData != null;
        }

        private static void Load()
        {
            // Reloads whenever the cache is empty, so an empty folder is retried on each call.
            if (_locData == null || _locData.Length == 0)
            {
                _locData = Resources.LoadAll<LocData>("Localization");
            }
        }

        public static string LangCode
        {
            get { return _langCode; }
            set { _langCode = value; }
        }

        public static void ChangeLanguage(string langCode)
        {
            if (!HasLocDataForLanguage(langCode))
            {
                Debug.LogError("No language for " + langCode);
                return;
            }

            LangCode = langCode;

            //re-set all localized texts that are currently in scene
            var localisers = UnityEngine.Object.FindObjectsOfType<Localiser>();
            foreach (var localiser in localisers)
            {
                localiser.UpdateText();
            }
        }
        
        public static string GetString(string key)
        {
            Load();
            return CurrentLocData.GetString(key);
        }
    }
}
