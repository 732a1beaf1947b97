/*
 * Asks for a user's game list, sending the game ids and versions the client already holds, and can
 * ask for message counts too.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GameListRequest : Request
    {
        public GameListRequest()
        {
            // Starts as an empty list rather than null.
            ExistingGames = new List<GameVersionDto>();
        }

        [ProtoMember(1)]
        public int UserId { get; set; }
        [ProtoMember(2)]
        public List<GameVersionDto> ExistingGames { get; set; }
        [ProtoMember(3)]
        public bool IncludeMessageCounts { get; set; }
    }
}
