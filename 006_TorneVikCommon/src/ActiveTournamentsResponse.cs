/*
 * Protobuf payload carrying a list of tournaments, marked with ProtobufGenericType naming
 * Response<>.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ActiveTournamentsResponse
    {
        [ProtoMember(1)]
        public List<TournamentDto> ActiveTournaments { get; set; }
    }
}
