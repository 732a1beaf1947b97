/*
 * Protobuf contract holding one version string as field 1; the empty constructor lets the
 * serializer create instances.
 */
#pragma warning disable 1591

using ProtoBuf;

namespace TorneVik.Client.Services
{
    [ProtoContract]
    public class ResponseVersion
    {
        public ResponseVersion()
        {
        }

        public ResponseVersion(string value)
        {
            Value = value;
        }

        [ProtoMember (1)]
        public string Value { get; set; }
    }
}
