/*
 * Subscription bit flags that so far define only the empty value None.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common.Enums
{
    [ProtoContract]
    [Flags]
    public enum SubscriptionFlags
    {
        [ProtoEnum]None = 0,
    }
}
