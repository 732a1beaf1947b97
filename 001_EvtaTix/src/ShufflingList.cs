using System.Collections.Generic;

/// <summary>
/// Hands its items out in a random order, each once, before it shuffles again. Empty, it hands
/// out the invalid item it was made with.
/// </summary>
public class ShufflingList<T>
{
    private readonly List<T> _items = new List<T>();
    private readonly List<T> _remaining = new List<T>();
    private readonly T _invalidItem;

    public ShufflingList(T invalidItem)
    {
        _invalidItem = invalidItem;
    }

    public int Count
    {
        get { return _items.Count; }
    }

    public void Add(T item)
    {
        _items.Add(item);
        _remaining.Add(item);
    }

    /// <summary>
    /// boardSessionRandom draws from the board session's seeded random numbers.
    /// </summary>
    public T GetNextItem(bool boardSessionRandom = false)
    {
        if (_items.Count == 0)
        {
            return _invalidItem;
        }

        if (_remaining.Count == 0)
        {
            _remaining.AddRange(_items);
        }

        int index = SingletonGameObject<RandomNumberManager>.Instance.Range(0, _remaining.Count, boardSessionRandom);
        T item = _remaining[index];
        _remaining.RemoveAt(index);
        return item;
    }
}
