namespace EvtaTix.TransactionServer
{
    public class GuildMessage
    {
        public string ID;
		
		public string GuildID;
		
		public string CreatorUserID;
		//The time the message was created from the epoch, see java.util.Date
		public long CreationTimeMillis;
		
		public string Body;
		
		public MessageTemplate BodyTemplate;

        public string CreatorGuildRole;

        public GuildMessage() { }
     }
}
