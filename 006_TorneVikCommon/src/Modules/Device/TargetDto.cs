/*
 * Protobuf contract with a Bundle string, minimum and maximum ClientVersion values, a Platform and
 * a PlatformStore, each at its own fixed field number.
 */
using ProtoBuf;

namespace TorneVik.Common.Modules.Device
{
    [ProtoContract]
    public class TargetDto
    {
        [ProtoMember(1)]
        public string Bundle { get; set; }
        [ProtoMember(2)]
        public ClientVersion MinimumClientVersion { get; set; }
        [ProtoMember(3)]
        public ClientVersion MaximumClientVersion { get; set; }
        [ProtoMember(4)]
        public Platform Platform { get; set; }
        [ProtoMember(5)]
        public PlatformStore Store { get; set; }
    }
}
