/*
 * A latitude and longitude as doubles, sent as protobuf fields 1 and 2.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GeoLocation
    {
        [ProtoMember(1)]
        public double Lat { get; set; }

        [ProtoMember(2)]
        public double Lng { get; set; }
    }
}
