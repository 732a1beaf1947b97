/*
 * Splits a URI's query into unescaped key/value pairs, lazily and in order, keeping duplicate
 * keys.
 */
using System;
using System.Collections.Generic;

namespace TorneVik.Client.Services
{
    public static class UriExtensions
    {
        private static readonly char[] _paramSeparators = new[] { '?', '&' };
        private static readonly char[] _pairSeparators = new[] { '=' };

        public static IEnumerable<KeyValuePair<string, string>> GetQueryParameters(this Uri uri)
        {
            // Separators that produce empty entries are dropped; e.g. "?a=1&b&&c=x%3Dy" yields
            // ("a","1"), ("b",null), ("c","x=y").
            string[] parameters = uri.Query.Split(_paramSeparators, StringSplitOptions.RemoveEmptyEntries);
            foreach (string param in parameters)
            {
                // A limit of 2 keeps later '=' in the value, so "d=1=2" gives key "d" and value
                // "1=2".
                string[] pair = param.Split(_pairSeparators, 2);
                pair[0] = Uri.UnescapeDataString(pair[0]);
                if (pair.Length == 1)
                {
                    // A key with no '=' gets a null value, which differs from "k=" giving an empty
                    // string.
                    yield return new KeyValuePair<string, string>(pair[0], null);
                    continue;
                }
                pair[1] = Uri.UnescapeDataString(pair[1]);
                yield return new KeyValuePair<string, string>(pair[0], pair[1]);
            }
        }
    }
}
