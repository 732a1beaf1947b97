using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// A struct holding a reference list, so copies share the same entries.
/// </summary>
public struct WeightedTable<T>
{
    public struct Entry
    {
        public T Value;
        public int Weight;
    }

    public enum SelectionMode
    {
        AllowDuplicates,
        NoDuplicates,
    }

    [JsonProperty]
    private List<Entry> _entries;

    /// <summary>
    /// Shared by every table of the same T; Get() overwrites it, so the returned value must be read
    /// before another Get() call.
    /// </summary>
    static private List<T> _recyclableList = new List<T>(1);

    // Unity's random ranges are restricted to a <int, int> inclusivity, but
    //  that will result in insufficient bits of entropy if the weighted table
    //  contains very large weights.
    private Random _rand;

    public WeightedTable(int initialCapacity = 0, Random rand = null)
    {
        _entries = new List<Entry>(initialCapacity);
        _rand = rand ?? new Random();
    }

    public WeightedTable(IEnumerable<Entry> entries, Random rand = null)
    {
        _entries = new List<Entry>(entries);
        _rand = rand ?? new Random();
    }

    public void Clear()
    {
        _entries.Clear();
    }

    public void Add(T value, int weight)
    {
        _entries.Add(new Entry{Value = value, Weight = weight});
    }

    public void Add(Entry entry)
    {
        _entries.Add(entry);
    }

    /// <summary>
    /// Picks one entry by weight; throws if the table is empty or all weights are zero.
    /// </summary>
    public T Get()
    {
        Get(1, SelectionMode.NoDuplicates, _recyclableList);
        return _recyclableList[0];
    }

    /// <summary>
    /// Weights should be positive and sum to no more than int.MaxValue, or the cumulative walk
    /// misses entries.
    /// </summary>
    public void Get(int count, SelectionMode selectionMode, List<T> selected)
    {
        selected.Clear();

        // Works on a copy so NoDuplicates removals leave the table itself untouched.
        var entriesCopy = new List<Entry>(_entries);
        int totalWeights = CalculateTotalWeights();

        for (int selectionCounter = 0; selectionCounter < count; ++selectionCounter)
        {
            // This for loop will be considerably smaller for actual use cases, if it becomes too slow, we can
            // just allocate memory to the entries and iterate once.
            int sample = _rand.Next(1, totalWeights + 1);
            int totalSum = 0;
            for (int i = 0; i < entriesCopy.Count; ++i)
            {
                int thisWeight = entriesCopy[i].Weight;
                totalSum += thisWeight;
                if (sample <= totalSum)
                {
                    selected.Add(entriesCopy[i].Value);
                    if (selectionMode == SelectionMode.NoDuplicates)
                    {
                        // Shrinks the range so the next sample only covers entries still left.
                        totalWeights -= thisWeight;
                        entriesCopy.RemoveAt(i);
                    }
                    break;
                }
            }
        }

        // Fires when count exceeds the entries available under NoDuplicates, or when the weights
        // give no valid range.
        if (selected.Count != count)
        {
            throw new Exception("Failed to get " + count + "value(s)");
        }
    }

    private int CalculateTotalWeights()
    {
        int sum = 0;

        for (int i = 0; i < _entries.Count; ++i)
        {
            sum += _entries[i].Weight;
        }

        return sum;
    }
}
