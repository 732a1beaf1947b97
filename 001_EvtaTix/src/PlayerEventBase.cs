using System;
using Newtonsoft.Json;

/// <summary>
/// A live event with a start and an end on the server's clock (tournament, ladder, progress). The
/// transaction server sends the times as milliseconds since the epoch.
/// </summary>
public abstract class PlayerEventBase
{
    [JsonProperty("eventId")]
    public string Id { get; set; }

    [JsonIgnore]
    public DateTime StartTime { get; set; }

    [JsonIgnore]
    public DateTime EndTime { get; set; }

    [JsonProperty("startTimeMillis")]
    private long StartTimeMillis { set { StartTime = PlayerClockManager.DateTimeFromMillisFromEpoch(value); } }

    [JsonProperty("endTimeMillis")]
    private long EndTimeMillis { set { EndTime = PlayerClockManager.DateTimeFromMillisFromEpoch(value); } }

    /// <summary>
    /// The end has passed on the server's clock.
    /// </summary>
    [JsonIgnore]
    public bool Expired
    {
        get { return SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime >= EndTime; }
    }

    /// <summary>
    /// Started and not yet ended on the server's clock.
    /// </summary>
    [JsonIgnore]
    public bool IsEventActive
    {
        get { return SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime >= StartTime && !Expired; }
    }
}
