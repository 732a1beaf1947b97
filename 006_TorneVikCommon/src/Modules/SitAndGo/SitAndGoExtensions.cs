using System;
using System.Collections.Generic;
using System.Linq;

namespace TorneVik.Common.Modules.SitAndGo
{
    public static class SitAndGoExtensions
    {
        /// <summary>
        /// Takes a list of dates representing points in time, along with a maximum duration, and returns the date that is in the past, but still within its duration. 
        /// This is used to determine the date/time that an active tournament is scheduled to start at.
        /// Assumptions: The schedules must be sorted by StartDate (in descending order), all repeat intervals should be based on the weekly cycle (same day, same time).
        /// </summary>
        /// <param name="maxDuration">The duration, in minutes, of an active tournament.</param>
        /// <param name="when">Now - the date & time that the schedules list should be compared to</param>
        /// <returns>The date of the nearest schedule that is prior to, but within a duration of the passed in date (when)</returns>
        /// Example: Given a repeatable schedule that begins on 05/19/2014 @ 6pm, with a duration of 10 minutes: 
        ///     - 05/21/2014 @ 5:50pm will return 05/19/2014 @ 6pm.
        ///     - 05/21/2014 @ 6:05pm will return null, because the current tournament would have ended at 6:10pm.
        public static DateTime? ScheduledStart(this List<SitAndGoTierScheduleDto> schedules, int maxDuration, DateTime when)
        {
            if (schedules.IsNullOrEmpty())
            {
                return null;
            }

            // Only schedules that have begun by 'when' and have not yet ended count, so a schedule
            // with a future StartDate is never returned here.
            var activeSchedules = schedules.Where(s => s.StartDate <= when && (!s.EndDate.HasValue || s.EndDate > when)).ToList();

            // The first match is returned, so with the list sorted by StartDate descending the
            // most recently started schedule wins.
            for (int i = 0; i < activeSchedules.Count; i++)
            {
                var startDate = activeSchedules[i].StartDate;

                if (activeSchedules[i].IsRepeatable)
                {
                    switch (activeSchedules[i].RepeatInterval)
                    {
                        case RepeatInterval.Daily:
                            // The whole days elapsed are truncated toward zero, so the start moves
                            // to today's occurrence at the same time of day. Example: start 05/19
                            // 6pm, when 05/21 5:50pm gives 1.99 days, so 1 day and 05/20 6pm.
                            startDate = activeSchedules[i].StartDate.AddDays((int)(when - activeSchedules[i].StartDate).TotalDays);
                            break;
                        case RepeatInterval.Weekly:
                            // Rounds the elapsed days down to a multiple of 7 for the latest
                            // weekly occurrence at or before 'when'. Example: 9.5 days floors to 1
                            // week, so 7 days are added.
                            var closestWeek = Math.Floor((when - activeSchedules[i].StartDate).TotalDays / 7) * 7;
                            startDate = activeSchedules[i].StartDate.AddDays(closestWeek);
                            break;
                    }
                }

                // A start is returned only while 'when' is still inside its run of maxDuration
                // minutes. A run ending exactly at 'when' does not count.
                if (startDate.AddMinutes(maxDuration) > when)
                {
                    return startDate;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes a list of dates representing points in time, along with a maximum duration, and returns the date that is in the future, or the tournament's scheduled start. 
        /// This is used to determine the date/time that an waiting tournament is scheduled to start at.
        /// Assumptions: The schedules must be sorted by StartDate (in descending order), all repeat intervals should be based on the weekly cycle (same day, same time).
        /// </summary>
        /// <param name="maxDuration">The duration, in minutes, of an active tournament.</param>
        /// <param name="when">Now - the date & time that the schedules list should be compared to</param>
        /// <returns>The date of the nearest schedule that is after to, but within a duration of the passed in date (when)</returns>
        public static DateTime? NextScheduledStart(this List<SitAndGoTierScheduleDto> schedules, int maxDuration, DateTime when)
        {
            if (schedules.IsNullOrEmpty())
            {
                return null;
            }

            // Unlike ScheduledStart, schedules whose StartDate is still in the future are kept,
            // since a future start is a valid next start.
            var activeSchedules = schedules.Where(s => !s.EndDate.HasValue || s.EndDate > when).ToList();
            var nextPossibles = new List<DateTime>();

            for (int i = 0; i < activeSchedules.Count; i++)
            {
                var startDate = activeSchedules[i].StartDate;

                if (activeSchedules[i].IsRepeatable)
                {
                    switch (activeSchedules[i].RepeatInterval)
                    {
                        case RepeatInterval.Daily:
                            // Takes the occurrence one day after the floored elapsed days. For a
                            // StartDate later than 'when', the offset is held at zero so the
                            // result is StartDate itself.
                            startDate = activeSchedules[i].StartDate.AddDays(Math.Max(0d, Math.Floor((when - activeSchedules[i].StartDate).TotalDays) + 1));
                            break;
                        case RepeatInterval.Weekly:
                            // Adds one week past the latest weekly occurrence. Example: 9.5 days
                            // floors to 1, plus 1 gives 14 days after StartDate. For a StartDate
                            // later than 'when', the offset is held at zero.
                            var closestWeek = Math.Max(0d, (Math.Floor((when - activeSchedules[i].StartDate).TotalDays / 7) + 1) * 7);
                            startDate = activeSchedules[i].StartDate.AddDays(closestWeek);
                            break;
                    }
                }

                // A candidate must be strictly after 'when' and strictly before the schedule's
                // EndDate, if it has one.
                if (startDate > when && (!activeSchedules[i].EndDate.HasValue || startDate < activeSchedules[i].EndDate))
                {
                    nextPossibles.Add(startDate);
                }
            }

            // Sorting ascending makes the earliest candidate first, so the result does not depend
            // on the input order.
            nextPossibles.Sort();
            if (!nextPossibles.Any())
            {
                return null;
            }
            return nextPossibles.FirstOrDefault();
        }

        /// <summary>
        /// Determines if a tournament is scheduled to be active at the 'when' time.
        /// </summary>
        public static bool IsScheduledActive(this List<SitAndGoTierScheduleDto> schedules, int maxDuration, DateTime when)
        {
            // A tier with no schedules (null or empty) is treated as always active, not never
            // active.
            if (!schedules.IsNullOrEmpty())
            {
                return schedules.ScheduledStart(maxDuration, when) != null;
            }
            return true;
        }
    }
}
