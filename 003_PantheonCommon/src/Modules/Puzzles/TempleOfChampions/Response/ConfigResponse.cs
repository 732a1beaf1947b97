/*
 * Temple of Champions configuration: the Version for IVersionedResponse, a StartDate to EndDate
 * window, the list of PuzzleDto entries, and Id and Status strings. Fields are tagged 1 to 6 and
 * registered for Response<>.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class ConfigResponse : IVersionedResponse
    {
        [ProtoMember(1)]
        public string Version { get; set; }

        [ProtoMember(2)]
        public DateTime StartDate { get; set; }

        [ProtoMember(3)]
        public DateTime EndDate { get; set; }

        [ProtoMember(4)]
        public List<PuzzleDto> Puzzles { get; set; }

        [ProtoMember(5)]
        public string Id { get; set; }

        [ProtoMember(6)]
        public string Status { get; set; }
    }
}
