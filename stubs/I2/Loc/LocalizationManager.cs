// Stand-in for I2 Localization's LocalizationManager and ScriptLocalization (I2.Loc): the registered language
// sources, the current language, and term lookup in it. With no source added yet, the global source
// "I2Languages" is loaded from Resources, as I2 does.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private const string GlobalSourceName = "I2Languages";
        private const string LanguagePrefsKey = "I2 Language";

        private static readonly List<LanguageSource> Sources = new List<LanguageSource>();
        private static string _currentLanguage;
        private static string _currentLanguageCode;

        public static void AddSource(LanguageSource source)
        {
            if (source != null && !Sources.Contains(source))
            {
                Sources.Add(source);
            }
        }

        /// <summary>Sets the current language (kept for the next start when asked) and relocalizes every Localize component.</summary>
        public static void SetLanguageAndCode(string LanguageName, string LanguageCode, bool RememberLanguage = true)
        {
            _currentLanguage = LanguageName;
            _currentLanguageCode = LanguageCode;
            if (RememberLanguage)
            {
                PlayerPrefs.SetString(LanguagePrefsKey, LanguageName);
            }
            foreach (Localize localize in Object.FindObjectsOfType<Localize>())
            {
                localize.OnLocalize();
            }
        }

        /// <summary>The term's text in the current language, or null when no source has it.</summary>
        internal static string GetTermTranslation(string term)
        {
            LoadGlobalSource();
            if (_currentLanguage == null)
            {
                _currentLanguage = PlayerPrefs.GetString(LanguagePrefsKey, null);
                if (string.IsNullOrEmpty(_currentLanguage))
                {
                    LanguageSource first = Sources.Find(s => s.mLanguages.Count > 0);
                    _currentLanguage = first != null ? first.mLanguages[0].Name : null;
                }
            }

            string translation;
            foreach (LanguageSource source in Sources)
            {
                if (source != null && source.TryGetTranslation(term, _currentLanguage, _currentLanguageCode, out translation))
                {
                    return translation;
                }
            }
            return null;
        }

        private static void LoadGlobalSource()
        {
            Sources.RemoveAll(s => s == null);
            if (Sources.Count > 0)
            {
                return;
            }
            GameObject prefab = Resources.Load<GameObject>(GlobalSourceName);
            if (prefab != null)
            {
                AddSource(prefab.GetComponent<LanguageSource>());
            }
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string Term)
        {
            return LocalizationManager.GetTermTranslation(Term);
        }
    }
}
