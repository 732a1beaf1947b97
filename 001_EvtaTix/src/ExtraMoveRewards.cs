/*
 * Builds a lookup from extra-move counts to commodity amounts out of string config entries. The
 * constructor keeps keys that start with a fixed prefix, parses the number after the prefix, and
 * reads each value as JSON. GetCommodities clamps each request to the highest configured count.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

public class ExtraMoveRewards
{
    public const string _configKey = "puzzle-extra-moves-bonuses-";
        
    private struct Entry
    {
        public Dictionary<string, int> Commodities;

        public Entry(string json)
        {
            Commodities = JsonConvert.DeserializeObject<Dictionary<string, int>>(json);
        }
    }
        
    private readonly Dictionary<string, int> _emptyDictionary;
    private Dictionary<int, Entry> _entries;
    private int _highestExtraMoveCount;

    public ExtraMoveRewards(Dictionary<string, string> dict)
    {
        _emptyDictionary = new Dictionary<string, int>();
        _entries = new Dictionary<int, Entry>();
            
        // The prefix test runs on the lowercased key, so the prefix matches in any case; the
        // number is then cut from the original key.
        var matches = dict.Where(kvp => kvp.Key.ToLower().StartsWith(_configKey));
        foreach(var kvp in matches)
        {
            if (kvp.Key.Length <= _configKey.Length) continue;

            var extraMoveCountStr = kvp.Key.Substring(_configKey.Length);
            if (!int.TryParse(extraMoveCountStr, out var extraMoveCount)) continue;

            // Add throws on a repeated count, for example suffixes "1" and "01" both parse to 1.
            _entries.Add(extraMoveCount, new Entry(kvp.Value));
            if (extraMoveCount > _highestExtraMoveCount)
                _highestExtraMoveCount = extraMoveCount;
        }
    }

    public Dictionary<string, int> GetCommodities(int extraMoveCount)
    {
        // With entries 1 and 3, a request for 5 reads entry 3. A request for 2 finds nothing and
        // gets the shared empty dictionary.
        extraMoveCount = Math.Min(extraMoveCount, _highestExtraMoveCount);

        if (!_entries.TryGetValue(extraMoveCount, out Entry entry))
            return _emptyDictionary;
        return entry.Commodities;
    }
}
