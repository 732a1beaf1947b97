/*
 * A player event read from server JSON through a custom read-only converter. It fills the id, the
 * start and end times (converted from milliseconds since the epoch), the just-registered flag and
 * the place-to-prize map. Any key that is absent leaves its property at the default.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvtaTix.Store;

[JsonConverter(typeof(TournamentEventConverter))]
public class TournamentEvent : PlayerEventBase
{
    public bool JustRegistered { get; set; }
    public System.Collections.Generic.Dictionary<string,StoreManager.BundleEntrySchema> Rewards { get; set; }

    /// <summary>
    /// Writing is disabled, so this converter is used only for reading.
    /// </summary>
    private class TournamentEventConverter : JsonConverter
    {
        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TournamentEvent);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loads the whole object first, so keys can be read in any order and unknown keys are
            // ignored.
            var obj = JObject.Load(reader);
            JToken token;
            var retVal = new TournamentEvent();

            if (obj.TryGetValue("eventId", out token))
            {
                retVal.Id = token.Value<string>();
            }

            if (obj.TryGetValue("startTimeMillis", out token))
            {
                long startTime = token.Value<long>();
                retVal.StartTime = PlayerClockManager.DateTimeFromMillisFromEpoch(startTime);
            }

            // "endTimeMillis" wins when both keys are present, because the second lookup runs only
            // if the first fails.
            if (obj.TryGetValue("endTimeMillis", out token) || obj.TryGetValue("eventEndTimeMillis", out token))
            {
                long endTime = token.Value<long>();
                retVal.EndTime = PlayerClockManager.DateTimeFromMillisFromEpoch(endTime);
            }

            if (obj.TryGetValue("justRegistered", out token))
            {
                retVal.JustRegistered = token.Value<bool>();
            }

            if (obj.TryGetValue("placeToPrizes", out token))
            {
                // Keys are places as strings, each mapped to its prize bundle.
                retVal.Rewards = token.ToObject<System.Collections.Generic.Dictionary<string, StoreManager.BundleEntrySchema>>();
            }

            return retVal;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
