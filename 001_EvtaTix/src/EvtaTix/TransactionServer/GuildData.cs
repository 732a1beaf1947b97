namespace EvtaTix.TransactionServer
{
    public class GuildData
    {
        public string ID;

        public string Name;

        public string Description;

        public string MOTD;

        public bool IsOpen;

        public string LanguageCode;

        public string Icon;

        //The time the guild was created in MS from the epoch, see java.util.Date
        public long CreationTimeMillis;

        /// <summary>
        /// Size is the member count reported by the server when the guild is fetched.
        /// </summary>
        public int Size;

        public GuildData() { }
    }
}
