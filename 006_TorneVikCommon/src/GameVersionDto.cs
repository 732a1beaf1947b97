/*
 * Pairs a game id with a version number for protobuf serialization.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GameVersionDto
    {
        [ProtoMember(1)]
        public string GameId { get; set; }
        [ProtoMember(2)]
        public ulong Version { get; set; }
    }
}
