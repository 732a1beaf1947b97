/*
 * Bit flags describing a subscription grant. Each member is its own bit, so OneTime | Trial
 * combines to 1 + 32 = 33.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Enums
{

    [ProtoContract]
    [Flags]
    public enum SubscriptionGrantFlags
    {
        [ProtoEnum] None = 0,
        [ProtoEnum] OneTime = 1 << 0,
        [ProtoEnum] AllowOnReactivate = 1 << 1,
        [ProtoEnum] Removeable = 1 << 2,
        [ProtoEnum] Upgradeable = 1 << 3,
        [ProtoEnum] Regular = 1 << 4,
        [ProtoEnum] Trial = 1 << 5,
    }
}
