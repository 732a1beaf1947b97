using System;
using UnityEngine;

/// <summary>
/// The server's clock as the transaction server's responses report it, and the time formats the
/// game shows for timers.
/// </summary>
public class PlayerClockManager : SingletonGameObject<PlayerClockManager>
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private TimeSpan _serverOffset = TimeSpan.Zero;

    /// <summary>
    /// The device's UTC time moved by the last offset seen to the server.
    /// </summary>
    public DateTime CurrentServerTime
    {
        get { return DateTime.UtcNow + _serverOffset; }
    }

    public void UpdateTimestamp(long serverTimeMillis)
    {
        _serverOffset = DateTimeFromMillisFromEpoch(serverTimeMillis) - DateTime.UtcNow;
    }

    public static DateTime DateTimeFromMillisFromEpoch(long millis)
    {
        return Epoch.AddMilliseconds(millis);
    }

    /// <summary>
    /// Hours and minutes, or minutes and seconds under an hour, e.g. "1:05:00", "04:59".
    /// </summary>
    public static string FormatTimeRemaining(TimeSpan timeSpan)
    {
        if (timeSpan < TimeSpan.Zero)
        {
            timeSpan = TimeSpan.Zero;
        }

        if (timeSpan.TotalHours >= 1)
        {
            return string.Format("{0}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        }

        return string.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
    }

    public static string GetFormattedTimeLeftForLives(TimeSpan timeLeft)
    {
        return FormatTimeRemaining(timeLeft);
    }

    public static string GetFormattedTimeLeftForLives(DateTime endTime)
    {
        return FormatTimeRemaining(endTime - Instance.CurrentServerTime);
    }

    public static string GetFormattedTimeLeftForLives(long endTimeMillis)
    {
        return GetFormattedTimeLeftForLives(DateTimeFromMillisFromEpoch(endTimeMillis));
    }

    /// <summary>
    /// A duration of unlimited lives as a reward shows it: hours, or minutes under an hour, e.g.
    /// "2h", "30m".
    /// </summary>
    public static string GetUnlimitedLivesRewardTime(long durationMillis)
    {
        TimeSpan duration = TimeSpan.FromMilliseconds(durationMillis);
        return duration.TotalHours >= 1 ? (int)duration.TotalHours + "h" : (int)duration.TotalMinutes + "m";
    }

    /// <summary>
    /// Whole days left, e.g. "3d", or the time when less than a day is left.
    /// </summary>
    public static string ShowDaysRemaining(TimeSpan timeLeft)
    {
        return timeLeft.TotalDays >= 1 ? (int)timeLeft.TotalDays + "d" : FormatTimeRemaining(timeLeft);
    }
}
