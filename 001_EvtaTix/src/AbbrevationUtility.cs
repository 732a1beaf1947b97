/*
 * Shortens a number for display by dividing it by the largest listed power of a thousand that its
 * magnitude reaches, then adding that power's suffix.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AbbrevationUtility
{
    private static readonly SortedDictionary<long, string> _abbrevations = new SortedDictionary<long, string>
                    {
                        { 1000L, "K" },
                { 1000000L, "M" },
                { 1000000000L, "B" },
                { 1000000000000L, "T" }
            };

    public static string AbbreviateNumber(float number)
    {
        // Walks the sorted keys from largest down, so 2,500,000 gives "2.50M" and -2,500 gives
        // "-2.50K"; magnitudes below 1,000 match no key and are printed unchanged.
        for (int i = _abbrevations.Count - 1; i >= 0; i--)
        {
            KeyValuePair<long, string> pair = _abbrevations.ElementAt(i);
            if (Mathf.Abs(number) >= pair.Key)
            {
                return (number / pair.Key).ToString("N2") + pair.Value;
            }
        }
        return number.ToString();
    }
}
