/*
 * Plain data holder for one guild's ranking row: ID, name, icon, size, ordinal and score.
 */
namespace EvtaTix.TransactionServer
{
	public class GuildRankData
	{
		public string GuildID;
		
		public string GuildName;
		
		public string GuildIcon;
		
		public int GuildSize;
		
		public int Ordinal;
		
		public int Score;

        public GuildRankData() { }
    }
}
