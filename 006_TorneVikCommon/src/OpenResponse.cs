using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// What the client needs when the app opens: location, update notice, push incentive, the
    /// realtime channel's key and cluster, and the user.
    /// </summary>
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class OpenResponse
    {
        [ProtoMember(1)]
        public GeoLocation GeoLocation { get; set; }

        [ProtoMember(2)]
        public ClientUpdate ClientUpdate { get; set; }

        [ProtoMember(3)]
        public InventoryAdjustmentDto PushNotificationIncentive { get; set; }

        [ProtoMember(4)]
        public string PusherKey { get; set; }

        [ProtoMember(5)]
        public UserDto User { get; set; }

        [ProtoMember(6)]
        public string PusherCluster { get; set; }
    }
}
