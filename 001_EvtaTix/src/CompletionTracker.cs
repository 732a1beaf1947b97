using System;
using System.Collections.Generic;

/// <summary>
/// Tracks the values of the enum T: OnComplete runs once, when every value has been marked.
/// Marking a value again does not count twice.
/// </summary>
public class CompletionTracker<T> where T : struct
{
    private readonly HashSet<T> _remaining;
    private readonly int _total;
    private readonly Action _onComplete;

    /// <summary>
    /// Runs each time a value is marked for the first time, before OnComplete.
    /// </summary>
    public Action<T> OnPhaseCompleted;

    public CompletionTracker(Action onComplete)
    {
        _remaining = new HashSet<T>((T[])Enum.GetValues(typeof(T)));
        _total = _remaining.Count;
        _onComplete = onComplete;
    }

    public bool AllConditionsMet
    {
        get { return _remaining.Count == 0; }
    }

    public float PercentPhasesComplete
    {
        get { return _total == 0 ? 100f : 100f * (_total - _remaining.Count) / _total; }
    }

    public void MarkConditionComplete(T condition)
    {
        if (!_remaining.Remove(condition))
        {
            return;
        }

        if (OnPhaseCompleted != null)
        {
            OnPhaseCompleted(condition);
        }

        if (_remaining.Count == 0 && _onComplete != null)
        {
            _onComplete();
        }
    }
}
