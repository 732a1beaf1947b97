/*
 * Plain data holders for guild direct messaging. GuildDM carries one message between two members,
 * with both members' roles and the send and receive times. GuildDMSummary condenses a conversation
 * with one friend into its last body, latest time and unread count.
 */
namespace EvtaTix.TransactionServer
{
    public class GuildDMSummary
    {
        public string FriendID;

        public string LastMessageBody;

        public long LatestMessageTimeMillis;

        public int unreadMessageCount;

        public string FriendGuildRole;

        public GuildDMSummary() { }
    }

	public class GuildDM
	{
        public string ID;
		
		public string GuildID;
		
		public string SenderID;

        public string SenderGuildMemberRole;
		
		public string RecipientID;

        public string RecipientGuildMemberRole;
		
		public long SendTimeMillis;
		
		public long ReceiveTimeMillis;
		
		public string Body;

        public GuildDM() { }
	}
}
