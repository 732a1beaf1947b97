/*
 * Extends the purchase request and response with subscription data: the request adds auto-renewal
 * and an optional trial flag, and the response maps string keys to billing dates, the original
 * subscription date, the platform transaction id and the trial or introductory flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class SubscriptionPurchaseRequest : PurchaseRequest
    {
        [Required]
        [ProtoMember(1)]
        public bool AutoRenewal { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        [ProtoMember(2)]
        public bool? IsTrial { get; set; }
    }

    [ProtoContract]
    public class SubscriptionPurchaseDetails
    {
        [ProtoMember(1)]
        public DateTime OriginalSubscriptionDate { get; set; }
        [ProtoMember(2)]
        public DateTime BillingStartDate { get; set; }
        [ProtoMember(3)]
        public DateTime BillingEndDate { get; set; }
        [ProtoMember(4)]
        public string PlatformTransactionId { get; set; }
        [ProtoMember(5)]
        public bool IsFreeTrial { get; set; }
        /// <summary>
        /// Nullable, unlike IsFreeTrial, so the response can leave it unset.
        /// </summary>
        [ProtoMember(6)]
        public bool? IsIntroductoryPeriod { get; set; }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class SubscriptionPurchaseResponse : PurchaseResponse
    {
        [ProtoMember(1)]
        public Dictionary<string, SubscriptionPurchaseDetails> SubscriptionDetails { get; set; }
    }
}
