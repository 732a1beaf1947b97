/// <summary>
/// The kinds of Facebook app request the game sends; a request's payload carries the name as its
/// TemplateId, and the receiving side parses it back with Enum.Parse.
/// </summary>
public enum RequestType
{
    Invite,
    Ask,
    Send,
    ReplySend,
    GuildInvite
}
