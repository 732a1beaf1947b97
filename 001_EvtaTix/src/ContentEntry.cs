/*
 * Abstract serializable base; each subclass supplies a string content key.
 */
using UnityEngine;

[System.Serializable]
public abstract class ContentEntry
{
    public abstract string ContentKey { get; }
}
