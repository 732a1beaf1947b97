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
    /// True while the animator's base layer is in the state of this name.
    /// </summary>
    public static bool CurrentStateHasName(this Animator animator, string stateName)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }
}
