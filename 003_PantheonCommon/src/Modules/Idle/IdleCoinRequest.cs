/*
 * Request carrying one protobuf field, the int count CoinsTapped.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract]
    public class IdleCoinRequest : Request
    {
        [ProtoMember(1)]
        public int CoinsTapped { get; set; }
    }
}
