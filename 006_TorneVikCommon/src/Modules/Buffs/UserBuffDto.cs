/*
 * Protobuf contracts for a buff held by a user: UserBuffDto carries its identity, ledger entry
 * type and optional expiry, and UserBuffResponse pairs one buff with a server time.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Buffs {
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    [ProtobufGenericType(typeof(Response<List<UserBuffDto>>))]
    public class UserBuffDto {
        [ProtoMember(1)]
        public string Id { get; set; }
        
        [ProtoMember(2)]
         public string CommodityKey { get; set; }

         [ProtoMember(3)]
         public string Category { get; set; }

         [ProtoMember(4)]
         public string Type { get; set; }

         [ProtoMember(5)]
         public LedgerEntryType LedgerEntryType { get; set; }
         /// <summary>
         /// True when Expiry is null or equals DateTime.MaxValue; any other value, past or future,
         /// gives false. It has no ProtoMember, so it is not serialized.
         /// </summary>
         public bool IsPermanent
         {
             get
             {
                 if (Expiry.HasValue)
                 {
                     return Expiry.Value == DateTime.MaxValue;
                 }
                 return true;
             }
         }

        [ProtoMember(6)]
        public DateTime? Expiry { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class UserBuffResponse
    {
        [ProtoMember(1)]
        public UserBuffDto UserBuff { get; set; }

        [ProtoMember(2)]
        public DateTime CurrentServerTime { get; set; }
    }
}
