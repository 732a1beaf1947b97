/*
 * Snapshot of a user's idle state, returned inside Response<>. It holds the IdleUserRunner list
 * and DateTime stamps for last check-in, DemonMonkeyTime and the tapped-coin timeout. It also
 * holds the LastChest string and int counters for coins, tapped coins and final-chest repeats.
 * Tags 1 to 8 fix the wire layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class IdleUserStatusResponse
    {
        [ProtoMember(1)]
        public IEnumerable<IdleUserRunner> Runners { get; set; }

        [ProtoMember(2)]
        public DateTime LastCheckIn { get; set; }

        [ProtoMember(3)]
        public DateTime DemonMonkeyTime { get; set; }

        [ProtoMember(4)]
        public string LastChest { get; set; }

        [ProtoMember(5)]
        public int CoinCount { get; set; }

        [ProtoMember(6)]
        public int TappedCoins { get; set; }

        [ProtoMember(7)]
        public DateTime TappedCoinTimeout { get; set; }

        [ProtoMember(8)]
        public int FinalChestRepeatCount { get; set; }
    }
}
