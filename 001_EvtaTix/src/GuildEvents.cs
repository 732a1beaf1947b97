/// <summary>
/// Event types raised through the GameEvent system when guild state changes. Most carry no data,
/// while a few carry a message, member or inventory total.
/// </summary>
public class GuildUnsetEvent : GameEvent { }

public class GuildSetEvent : GameEvent { }

public class GuildUpdateEvent : GameEvent { }

public class GuildMemberEvent : GameEvent { }

public class GuildSearchEvent : GameEvent { }

public class GuildSuggestEvent : GameEvent { }

public class UpdatedGuildEventListEvent : GameEvent { }

public class GuildEventExpiredEvent : GameEvent { }

public class GuildRankEvent : GameEvent { }

public class GuildMembersRankEvent : GameEvent { }

public class GuildLivesUpdatedEvent : GameEvent { }

public class GuildMessageEvent : GameEvent
{
    public EvtaTix.TransactionServer.GuildMessage Message;
    /// <summary>
    /// Defaults to true, so code raising the event must set it to false explicitly to stay at the
    /// current scroll position.
    /// </summary>
    public bool ScrollToEnd = true;
}

public class GuildDMEvent : GameEvent
{
    public EvtaTix.TransactionServer.GuildDM Message;
}

public class GuildDMCountUpdateEvent : GameEvent { }

public class GuildMemberRoleEvent : GameEvent
{
    public EvtaTix.TransactionServer.GuildMember GuildMember;
}

public class GuildInventoryUpdatedEvent : GameEvent
{
    public int CurrentEventGuildTotal;

    /// <summary>
    /// The total is stored exactly as passed; no range check is made.
    /// </summary>
    public GuildInventoryUpdatedEvent(int guildTotal)
    {
        this.CurrentEventGuildTotal = guildTotal;
    }
}
public class GuildMemberItemUpdatedEvent : GameEvent { }
