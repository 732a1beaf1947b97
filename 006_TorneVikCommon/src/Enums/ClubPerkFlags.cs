/*
 * Bit flags for club perks; Persistent and Commodity are separate bits, so one value can hold
 * both.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Enums
{

    [ProtoContract]
    [Flags]
    public enum ClubPerkFlags
    {
        [ProtoEnum] None = 0,
        [ProtoEnum] Persistent = 1 << 0,
        [ProtoEnum] Commodity = 1 << 1
    }

}
