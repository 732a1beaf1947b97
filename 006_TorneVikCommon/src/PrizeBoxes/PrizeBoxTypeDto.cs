/*
 * Protobuf shapes for prize box types. PrizeBoxTypeDto holds a type's names, description, closed
 * and opened images, and its loot table as a list of PrizeBoxLootDto. PrizeBoxTypeResponse and
 * PrizeBoxTypesResponse wrap one type or a list of them. A PrizeBoxDto links to a type through its
 * PrizeBoxTypeId string, which matches this Id.
 */
using System.Collections.Generic;

using ProtoBuf;


namespace TorneVik.Common.PrizeBoxes
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    [ProtobufGenericType(typeof(Response<List<PrizeBoxDto>>))]
    public class PrizeBoxTypeDto
    {
        /// <summary>
        /// This is the value that PrizeBoxDto.PrizeBoxTypeId and
        /// RecurringChallengeMilestoneDto.PrizeBoxTypeId hold as plain strings; no lookup checks
        /// the match here.
        /// </summary>
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        /// <summary>
        /// Each entry has its own Min, Max and Chance; nothing here makes the chances add up to any
        /// total.
        /// </summary>
        [ProtoMember(3)]
        public List<PrizeBoxLootDto> Loot { get; set; }

        [ProtoMember(4)]
        public string ClosedImage { get; set; }

        [ProtoMember(5)]
        public string OpenedImage { get; set; }

        [ProtoMember(6)]
        public string PluralName { get; set; }

        [ProtoMember(7)]
        public string Description { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class PrizeBoxTypeResponse
    {
        [ProtoMember(1)]
        public PrizeBoxTypeDto PrizeBoxType { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class PrizeBoxTypesResponse
    {
        [ProtoMember(1)]
        public List<PrizeBoxTypeDto> PrizeBoxTypes { get; set; }
    }
}
