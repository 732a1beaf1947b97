using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Sent when the app opens, with the device's push token and the sign-in service's token.
    /// </summary>
    [ProtoContract]
    public class OpenRequest : Request
    {
        [ProtoMember(1)]
        public string PushToken { get; set; }

        [ProtoMember(2)]
        public string FacebookAccessToken { get; set; }
    }
}
