/*
 * Auto-login response listing the matching users. Each match carries its user id, login response,
 * user info and last activity date, so one response can describe several accounts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract, ProtobufGenericType(typeof(Response<>))]
    public class AutoLoginResponse
    {
        [ProtoMember(1)]
        public List<AutoLoginMatchedUserDto> MatchingUsers { get; set; }
    }

    [ProtoContract]
    public class AutoLoginMatchedUserDto
    {
        [ProtoMember(1)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public UserLoginResponse UserLoginInfo { get; set; }

        [ProtoMember(3)]
        public UserInfo UserInfo { get; set; }

        [ProtoMember(4)]
        public DateTime LastActivityDate { get; set; }

    }
}
