using System;

/// <summary>
/// A countdown to an event's end (EventTimer, and the promotions and popups that show one).
/// </summary>
public interface IEventTimer
{
    Action OnTimerExpired { set; }

    void StartTimer();

    void StopTimer();
}
