/*
 * Describes a club as a protobuf contract, marked for Response<> both alone and as a list. Members
 * holds ClubMemberDto entries and Inventory a ClubInventoryDto, so a whole club with its members
 * and images serializes as one message.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    [ProtobufGenericType(typeof(Response<List<ClubDto>>))]
    public class ClubDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public ClubTypes Type { get; set; }
        [ProtoMember(4)]
        public int TimeZoneDiffInMins { get; set; }
        [ProtoMember(5)]
        public string Image { get; set; }
        [ProtoMember(6)]
        public List<ClubMemberDto> Members { get; set; }
        [ProtoMember(7)]
        public int ClubPoints { get; set; } 
        [ProtoMember(8)]
        public int Level { get; set; }
        [ProtoMember(9)]
        public int AverageMemberLevel { get; set; }
        [ProtoMember(10)]
        public ClubInventoryDto Inventory { get; set; }
        [ProtoMember(11)]
        public DateTime CreatedOn { get; set; }
        [ProtoMember(12)]
        public int MembersCapacity { get; set; }

        public ClubDto()
        {
            // Inventory starts non-null, and the ClubInventoryDto constructor also creates its
            // Images list, so a new club has both levels in place before any data is set.
            this.Inventory = new ClubInventoryDto();
        }
    }
}
