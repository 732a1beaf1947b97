/*
 * Models a storefront as a named list of listings with display details, scheduled through a
 * mapping with optional start and end dates. Each listing points to a SKU record that pairs an
 * in-app purchase SKU with debit and credit inventory adjustments, an optional per-customer limit,
 * extra named credits, and nested original, fallback and secondary SKU records. StoreResponseDto
 * returns a store with purchase counts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class StoreFrontDto
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public List<StoreFrontStoreListingDto> Listings { get; set; }
        [ProtoMember(3)]
        public Dictionary<string, string> DisplayDetails { get; set; }
    }

    [ProtoContract]
    public class StoreFrontMappingDto
    {
        [ProtoMember(1)]
        public StoreFrontDto StoreFront { get; set; }
        [ProtoMember(2)]
        public DateTime? StartDate { get; set; }
        [ProtoMember(3)]
        public DateTime? EndDate { get; set; }
    }

    [ProtoContract]
    public class StoreFrontStoreListingDto
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public StoreListingSkuDto StoreListing { get; set; }
    }

    [ProtoContract]
    public class StoreListingSkuDto
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public string IapSku { get; set; }
        [ProtoMember(3)]
        public InventoryAdjustmentDto Debit { get; set; }
        [ProtoMember(4)]
        public InventoryAdjustmentDto Credit { get; set; }
        [ProtoMember(5)]
        public int? PurchaseLimitPerCustomer { get; set; }
        /// <summary>
        /// These three properties are again StoreListingSkuDto, so one SKU record can carry a tree
        /// of related listings.
        /// </summary>
        [ProtoMember(6)]
        public StoreListingSkuDto OriginalListing { get; set; }
        [ProtoMember(7)]
        public StoreListingSkuDto FallbackListing { get; set; }
        [ProtoMember(8)]
        public Dictionary<string, String> DisplayDetails { get; set; }
        [ProtoMember(9)]
        public StoreListingSkuDto SecondaryListing { get; set; }
        [ProtoMember(10)]
        public Dictionary<string, InventoryAdjustmentDto> ExtraCredit { get; set; }

        public StoreListingSkuDto()
        {
            // ExtraCredit starts as an empty dictionary, so it is non-null on a new instance.
            ExtraCredit = new Dictionary<string, InventoryAdjustmentDto>();
        }

        public bool HasPerCustomerPurchaseLimit
        {
            // True whenever a limit is present, including a limit of 0.
            get { return PurchaseLimitPerCustomer.HasValue; }
        }
    }

    /// <summary>
    /// Has no ProtoContract, unlike the other types here.
    /// </summary>
    public class StoreListRequest
    {
        public List<string> StoreFrontMappingOverrides { get; set; }
        public List<string> TargetedScheduledStoreFronts { get; set; }
    }



    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class StoreResponseDto
    {
        [ProtoMember(1)]
        public StoreDto Store { get; set; }
        [ProtoMember(2)]
        public PurchaseCountsDto PurchaseCounts { get; set; }
    }
}
