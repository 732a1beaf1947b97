/*
 * Holds one language's localized strings as a serialized list of key, value and context entries,
 * identified by a language code. Entries are filled in bulk or one at a time, then looked up by
 * exact key through linear searches. A missing key yields a placeholder text rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TorneVik.LocalizeDirectApi;

public sealed class LocData : ScriptableObject
{
    [Serializable]
    public class LocString
    {
        public string Key;
        public string LocalizedValue;
        public string Context;
    }

    [SerializeField] private string _langCode;
    [SerializeField] private List<LocString> _locStrings = new List<LocString>();

    public string LangCode { get { return _langCode; } }

    public void SetLocStrings(List<LocString> locStrings)
    {
        // Replaces all entries. For a repeated key the first occurrence is kept and each later one
        // only logs an error, so input keys [a, b, a] store a and b.
        _locStrings.Clear();
        foreach (var locString in locStrings)
        {
            if (_locStrings.Find(x => x.Key == locString.Key) != null)
            {
                Debug.LogError("2 or more loc strings exist for key " + locString.Key);
            }
            else
            {
                _locStrings.Add(new LocString()
                {
                    Key = locString.Key,
                    LocalizedValue = locString.LocalizedValue,
                    Context = locString.Context
                });
            }
        }
    }

    public void AddOrReplaceString(LocalizedString locString)
    {
        var foundString = _locStrings.Find(x => x.Key == locString.Key);
        if (foundString != null)
        {
            // Removing then appending moves a replaced key to the end of the list.
            _locStrings.Remove(foundString);
        }
        var newString = new LocString()
        {
            Key = locString.Key,
            Context = locString.Context,
            LocalizedValue = locString.LocalizedValue
        };
        _locStrings.Add(newString);
    }

    public string GetString(string key)
    {
        var locString = _locStrings.Find(x => x.Key == key);
        if (locString != null)
        {
            return locString.LocalizedValue;
        }
        // Returned for any absent key, so callers cannot tell a missing key from a value equal to
        // this text.
        return "[NOT LOCALIZED]";
    }

    public bool ContainsKey(string key, bool ignoreCase = false)
    {
        if (ignoreCase)
        {
            // Both sides are folded with ToLower, so "Title" matches "title".
            var locString2 = _locStrings.Find(x => x.Key.ToLower() == key.ToLower());
            return locString2 != null;
        }

        var locString = _locStrings.Find(x => x.Key == key);
        return locString != null;
    }

    public LocalizedString GetLocString(string key, LocData engLocData)
    {
        var localString = _locStrings.Find(x => x.Key == key);
        // Context is null when this asset lacks the key, while LocalizedValue gets the
        // placeholder. engLocData must be non-null, and LanguageCode and IsInLocalizeDirect keep
        // their defaults.
        var ret = new LocalizedString()
        {
            Key = key,
            Context = localString != null ? localString.Context : null,
            LocalizedValue = GetString(key),
            EnglishDefaultText = engLocData.GetString(key)
        };
        return ret;
    }

    public List<string> GenerateKeysList()
    {
        return new List<string>(_locStrings.Select(x => x.Key));
    }
}
