/*
 * Lookup helpers for string dictionaries that return a default when the key is missing; the int
 * and long variants also parse the stored text.
 */
namespace Redemption.Scripts.Utils
{
    using System.Collections.Generic;

    public static class DictionaryExtensions
    {
        public static string GetValue(this Dictionary<string, string> dict, string key, string defaultValue = null)
        {
            string value;
            if (!dict.TryGetValue(key, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        public static int GetIntValue(this Dictionary<string, string> dict, string key, int defaultValue = 0)
        {
            int value = defaultValue;
            if (dict.TryGetValue(key, out var valueStr))
            {
                // A present key with unparsable text returns 0, not defaultValue, because TryParse
                // overwrites value on failure: "abc" with a default of 5 gives 0. GetLongValue
                // behaves the same way.
                int.TryParse(valueStr, out value);
            }

            return value;
        }

        public static long GetLongValue(this Dictionary<string, string> dict, string key, long defaultValue = 0L)
        {
            long value = defaultValue;
            if (dict.TryGetValue(key, out var valueStr))
            {
                long.TryParse(valueStr, out value);
            }

            return value;
        }
    }
}
