/*
 * Holds plain configuration data. CreateKeyDefinition is a bag of six properties, and its static
 * factory fills every one of them from its arguments in a single call. TimeLength stores a
 * day/hour/minute duration and turns it into a TimeSpan on demand. Neither type checks its input
 * or keeps shared state.
 */
using System;

namespace TorneVik.Common.GameConfiguration
{
    public class CreateKeyDefinition
    {
        public string Key { get; set; }
        public string Type { get; set; }
        public bool UserDependent { get; set; }
        public bool SendToClient { get; set; }
        public string Details { get; set; }
        public bool Sealed { get; set; }

        /// <summary>
        /// Each argument is copied straight into the property of the same meaning. The parameter is
        /// named sealedKey because sealed is a C# keyword. When details and sealedKey are left out,
        /// Details is null and Sealed is false.
        /// </summary>
        public static CreateKeyDefinition GetKeyDefinition(
            string key,
            string type,
            bool userDependent,
            bool sendToClient,
            string details = null,
            bool sealedKey = false)
        {
            return new CreateKeyDefinition
                   {
                       Key = key,
                       Type = type,
                       UserDependent = userDependent,
                       SendToClient = sendToClient,
                       Details = details,
                       Sealed = sealedKey
                   };
        }
    }

    public class TimeLength
    {
        public int Days { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }

        /// <summary>
        /// Seconds are always zero. The TimeSpan constructor adds the fields together, so
        /// components past their usual range carry over: Hours 25, Minutes 90 gives 1 day 2 hours
        /// 30 minutes. Negative fields subtract. A total outside the TimeSpan range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public TimeSpan ToTimeSpan()
        {
            return new TimeSpan(Days, Hours, Minutes, 0);
        }

        /// <summary>
        /// Only Days is set, so Hours and Minutes stay 0, and FromDays(2).ToTimeSpan() is exactly
        /// 48 hours.
        /// </summary>
        public static TimeLength FromDays(int days)
        {
            return new TimeLength { Days = days };
        }
    }
}
