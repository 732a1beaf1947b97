using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Tells the client that an update is out, whether it is required, and where to get it.
    /// </summary>
    [ProtoContract]
    public class ClientUpdate
    {
        [ProtoMember(1)]
        public bool IsRequired { get; set; }

        [ProtoMember(2)]
        public string UpdateMessage { get; set; }

        [ProtoMember(3)]
        public string UpdateTitle { get; set; }

        [ProtoMember(4)]
        public string UpdateUrl { get; set; }
    }
}
