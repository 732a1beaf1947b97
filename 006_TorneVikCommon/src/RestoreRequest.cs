using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Restores earlier purchases from the store's receipt.
    /// </summary>
    [ProtoContract]
    public class RestoreRequest : Request
    {
        [ProtoMember(1)]
        public string StoreReceiptData { get; set; }

        [ProtoMember(2)]
        public string StoreReceiptSignature { get; set; }
    }
}
