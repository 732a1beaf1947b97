/*
 * Client-side guild event, built either from local values or from a server event whose quest
 * arrays are converted into EventQuest lists. HasExpired compares ExpirationTime with server time
 * read from the PlayerClockManager singleton.
 */
using System;
using System.Collections.Generic;
using EvtaTix.TransactionServer;

/// <summary>
/// Representation of a Guild Event that is running inside the Guild.
/// When built from server data, it will load the related quests.
/// </summary>
public partial class GuildEvent
{
    public List<EventQuest> UserQuests;
    public List<EventQuest> GuildQuests;

    /// <summary>
    /// Leaves GuildQuests null and sets CurrentLives to int.MinValue instead of the default 0.
    /// </summary>
    public GuildEvent(string id, string name, string description, int regionId, DateTime expiration)
    {
        this.ID = id;
        this.Name = name;
        this.Description = description;
        this.RegionID = regionId;
        this.ExpirationTime = expiration;

        this.CurrentLives = int.MinValue;

        this.UserQuests = new List<EventQuest>();
    }

    /// <summary>
    /// This constructor must be used when use Guild Event from data received from the server.
    /// </summary>
    public GuildEvent(EvtaTix.TransactionServer.GuildEvent remoteEvent, string name, string description)
    {
        this.ID = remoteEvent.EventId;
        this.Name = name;
        this.Description = description;
        // int.Parse throws if RegionId is null or not an integer. ExpirationTime comes from
        // EndTimeMillis, and StartTimeMillis is not read.
        this.RegionID = int.Parse(remoteEvent.RegionId);
        this.ExpirationTime = PlayerClockManager.DateTimeFromMillisFromEpoch(remoteEvent.EndTimeMillis);

        this.UserQuests = new List<EventQuest>();
        this.GuildQuests = new List<EventQuest>();
        // Missing quest arrays leave empty lists, so both lists are non-null after this
        // constructor.
        if (remoteEvent.UserQuests != null)
        {
            foreach(EvtaTix.TransactionServer.GuildEvent.EventQuest q in remoteEvent.UserQuests)
            {
                this.UserQuests.Add(new EventQuest(q));
            }
        }

        if (remoteEvent.GuildQuests != null)
        {
            foreach (EvtaTix.TransactionServer.GuildEvent.EventQuest q in remoteEvent.GuildQuests)
            {
                this.GuildQuests.Add(new EventQuest(q));
            }
        }
    }

    public string ID { get; set; }

    public string Name { get; set; }

    public DateTime ExpirationTime { get; set; }

    public string Description { get; set; }

    public int RegionID { get; set; }

    public int CurrentLives { get; set; }

    public DateTime NextLifeRefillTime { get; set; }

    public bool HasExpired
    {
        // Re-evaluated on every read, so it can turn true as server time passes without any setter
        // being called.
        get { return ExpirationTime < SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime; }
    }

    public string ItemId
    {
        get { return ID; }
    }

    public bool IsOfflineEvent
    {
        // True only when ID equals the tutorial event ID constant.
        get { return (ID == EvtaTix.Constants.Constants.GuildTutorialEventId); }
    }
}
