/*
 * Groups a player's guild, their membership record and a rank.
 */
namespace EvtaTix.TransactionServer
{
    public class PlayerGuild
    {
        public GuildData Guild;

        public GuildMember GuildMember;

        public int Rank;

        public PlayerGuild() { }
    }
}
