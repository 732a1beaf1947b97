// Stand-in for I2 Localization's LanguageSource (I2.Loc): a component holding the languages (name and code)
// and the terms, each term with one translation per language in the same order. Its fields are the
// serialized data that a language prefab fills.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSource : MonoBehaviour
    {
        public List<LanguageData> mLanguages = new List<LanguageData>();
        public List<TermData> mTerms = new List<TermData>();

        internal int GetLanguageIndex(string language, string code)
        {
            int index = mLanguages.FindIndex(l => l.Name == language);
            if (index < 0 && !string.IsNullOrEmpty(code))
            {
                index = mLanguages.FindIndex(l => l.Code == code);
            }
            return index;
        }

        internal bool TryGetTranslation(string term, string language, string code, out string translation)
        {
            translation = null;
            int index = GetLanguageIndex(language, code);
            TermData data = index < 0 ? null : mTerms.Find(t => t.Term == term);
            if (data == null || data.Languages == null || index >= data.Languages.Length)
            {
                return false;
            }
            translation = data.Languages[index];
            return true;
        }
    }

    [Serializable]
    public class LanguageData
    {
        public string Name;
        public string Code;
    }

    [Serializable]
    public class TermData
    {
        public string Term;
        public string[] Languages;
    }
}
