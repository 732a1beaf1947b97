using Newtonsoft.Json;

/// <summary>
/// The current ladder event as the transaction server sends it (events/ladder): its region of
/// levels, whether the player has climbed it, and the last level of the player's current run.
/// </summary>
public class PlayerLadderEvent : PlayerEventBase
{
    public int RegionId { get; set; }

    public bool CompletedByUser { get; set; }

    /// <summary>
    /// The last level of the run the server holds (events/ladder/{id}/checkpoint), 0 for none.
    /// </summary>
    [JsonIgnore]
    public int CheckpointLevelId { get; set; }
}
