using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
    public static int GetOrderIndependentHashCode<T>(this IEnumerable<T> source)
    {
        var hash = 0;
        foreach (T element in source)
        {
            // XOR ignores order, but equal pairs cancel: {a, a} hashes to 0, the same as an empty
            // sequence.
            hash = hash ^ EqualityComparer<T>.Default.GetHashCode(element);
        }

        return hash;
    }

    /// <summary>
    /// A set of the items, each once.
    /// </summary>
    public static HashSet<T> ToHashset<T>(this IEnumerable<T> source)
    {
        return new HashSet<T>(source);
    }

    /// <summary>
    /// Adds the item unless the set holds it; true when it was added.
    /// </summary>
    public static bool TryAddToHashset<T>(this HashSet<T> set, T item)
    {
        return set.Add(item);
    }

    /// <summary>
    /// Milliseconds since the Unix epoch, as the servers send times (the inverse of
    /// PlayerClockManager.DateTimeFromMillisFromEpoch).
    /// </summary>
    public static long EpochMs(this DateTime time)
    {
        return (long)(time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    /// <summary>
    /// True while the animator's base layer is in the state of this name.
    /// </summary>
    public static bool CurrentStateHasName(this Animator animator, string stateName)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }
}
