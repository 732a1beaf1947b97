/*
 * Carries a store purchase over protobuf: the user, the platform store, the store's receipt data
 * and signature, and flags for debug and automatic redemption. IsValid checks the receipt fields
 * only for the GoogleCheckout store.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class BasePurchaseCreateRequest : Request
    {
        [ProtoMember(1)]
        public bool IsDebug { get; set; }
        [ProtoMember(2)]
        public int UserId { get; set; }
        [ProtoMember(3)]
        public PlatformStore Store { get; set; }
        [ProtoMember(4)]
        public string StoreUserId { get; set; }
        [ProtoMember(5)]
        public string StoreReceiptData { get; set; }
        [ProtoMember(6)]
        public string StoreReceiptSignature { get; set; }
        [ProtoMember(7)]
        public bool AutoRedeem { get; set; }

        public override ValidationResult IsValid()
        {
            var result = ValidationResult.Success;
            // Receipt data and signature are required only for GoogleCheckout; for any other store
            // this method adds no errors, even when both are null or empty.
            if (Store == PlatformStore.GoogleCheckout)
            {
                if (string.IsNullOrEmpty(StoreReceiptData))
                    result.AddError("StoreReceiptData is required");
                if (string.IsNullOrEmpty(StoreReceiptSignature))
                    result.AddError("StoreReceiptSignature is required");
            }
            return result;
        }
    }
}
