using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A content asset: the entries one bundle or resource brings in. Collections that need a newer
/// client than MinClientVersion are skipped by the content managers.
/// </summary>
[Serializable]
public class ContentCollection<T> : ScriptableObject where T : ContentEntry
{
    public int MinClientVersion;
    public List<T> ContentItems = new List<T>();

    /// <summary>
    /// Runs after a content manager has registered the entries.
    /// </summary>
    public virtual void OnContentAdded()
    {
    }

    /// <summary>
    /// Runs when a content manager drops the collection.
    /// </summary>
    public virtual void UnloadContent()
    {
    }

    public void Merge(ContentCollection<T> collection)
    {
        ContentItems.AddRange(collection.ContentItems);
    }
}
