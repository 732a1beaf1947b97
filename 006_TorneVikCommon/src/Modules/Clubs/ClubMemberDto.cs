/*
 * Describes one club member as a protobuf contract, marked for Response<> alone and as a list.
 * ExtraProperties is an open string map with no keys defined here, and Role uses
 * ClubMembershipRoles, the enum the newsfeed items parse by name.
 */
using System.Collections.Generic;
using TorneVik.Common.Enums;
using System;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    [ProtobufGenericType(typeof(Response<List<ClubMemberDto>>))]
    public class ClubMemberDto
    {
        [ProtoMember(1)]
        public int UserId { get; set; }
        [ProtoMember(2)]
        public ClubMembershipRoles Role { get; set; }
        [ProtoMember(3)]
        public DateTime Joined { get; set; }
        [ProtoMember(4)]
        public int ClubPoints { get; set; }
        [ProtoMember(5)]
        public Dictionary<string, string> ExtraProperties { get; set; }
    }
}
