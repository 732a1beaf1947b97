using System;
using EvtaTix.TransactionServer;
using UnityEngine.UI;

/// <summary>
/// Guild helpers for the club UI: the member roles the transaction server gives (GuildMember.Role,
/// GuildMessage.CreatorGuildRole), a role's frame and how long ago a message was sent.
/// </summary>
public static class GuildUtils
{
    public const string ROLE_LEADER = "LEADER";
    public const string ROLE_MEMBER = "MEMBER";

    /// <summary>
    /// A frame per role, in this order.
    /// </summary>
    private static readonly string[] FrameRoles = { ROLE_MEMBER, ROLE_LEADER };

    public static bool IAmGuildLeader()
    {
        PlayerGuild playerGuild = SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild;
        return playerGuild != null && playerGuild.GuildMember != null && playerGuild.GuildMember.Role == ROLE_LEADER;
    }

    /// <summary>
    /// Shows the role's frame and hides the others; an unknown role shows none.
    /// </summary>
    public static void SetFrame(string role, Image[] frames)
    {
        for (int i = 0; i < frames.Length; i++)
        {
            frames[i].gameObject.SetActive(i < FrameRoles.Length && FrameRoles[i] == role);
        }
    }

    /// <summary>
    /// The time since then on the server's clock, in its largest whole unit: "45s", "12m", "3h", "2d".
    /// </summary>
    public static string TimeAgo(DateTime time)
    {
        TimeSpan ago = SingletonGameObject<PlayerClockManager>.Instance.CurrentServerTime - time;
        if (ago < TimeSpan.Zero)
        {
            ago = TimeSpan.Zero;
        }

        if (ago.TotalDays >= 1)
        {
            return (int)ago.TotalDays + "d";
        }
        if (ago.TotalHours >= 1)
        {
            return (int)ago.TotalHours + "h";
        }
        if (ago.TotalMinutes >= 1)
        {
            return (int)ago.TotalMinutes + "m";
        }
        return (int)ago.TotalSeconds + "s";
    }
}
