/*
 * Plain data holder for one member's record within a guild: identity, role, rank, score, join time
 * and profile text. Update copies another instance's fields onto this one in place.
 */
namespace EvtaTix.TransactionServer
{
    public class GuildMember
    {
        public string GuildID;

        public string UserId;

        public string PlayerName;

        public string FacebookID;

        public string Role;

        public int Rank;

        public int Score;
        //The time the member joined the guild in MS from the epoch, see java.util.Date
        public long JoinTimeMillis;

        public string Description;
        public string Vehicle;
        public string HighestLevel;

        public GuildMember() { }

        /// <summary>
        /// Copies every field except Rank and Score, which keep their current values. A null
        /// guildMember throws a NullReferenceException at the first read.
        /// </summary>
        public void Update(GuildMember guildMember){
            this.GuildID = guildMember.GuildID;
            this.UserId = guildMember.UserId;
            this.PlayerName = guildMember.PlayerName;
            this.FacebookID = guildMember.FacebookID;
            this.Role = guildMember.Role;
            this.JoinTimeMillis = guildMember.JoinTimeMillis;
            this.Description = guildMember.Description;
            this.Vehicle = guildMember.Vehicle;
            this.HighestLevel = guildMember.HighestLevel;
        }
    }
}
