/*
 * Describes one priced store entry for a commodity: what is sold and in what quantity, which
 * denomination commodity it costs and at what price, plus sale, banner, A/B variant, cap and
 * recharge details. Credits holds a list of ICommodityCredit that is created on first read. Clone
 * copies every property into a new instance, sharing the same Credits list and Metadata
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace TorneVik.Common
{
	[ProtoContract]
	public class CommodityInfoDto
	{
        /// <summary>
        /// Backing field for Credits; stays null until Credits is first read or assigned.
        /// </summary>
        private IList<ICommodityCredit> _credits;

		/// <summary>
		/// Has no ProtoMember, so credits are not part of the protobuf message, and a deserialized
		/// instance gets an empty list on first read.
		/// </summary>
		public IList<ICommodityCredit> Credits
		{ 
			// The getter does not return null: a missing list is replaced by an empty List that is
			// stored, so later reads return that same instance. Assigning null resets it, and the
			// next read creates a fresh empty list.
			get { return _credits ?? (_credits = new List<ICommodityCredit>()); } 
			set { _credits = value; }
		}

        [ProtoMember(1)]
        public int? MappedValue { get; set; }
        [ProtoMember(2)]
        public string MappedType { get; set; }
        [ProtoMember(3)]
        public int PriceCategoryId { get; set; }
        [ProtoMember(4)]
        public int CommodityPriceId { get; set; }
        [ProtoMember(5)]
        public int CommodityId { get; set; }
        [ProtoMember(6)]
        public string CommodityKey { get; set; }
        [ProtoMember(7)]
        public string CategoryKey { get; set; }
        [ProtoMember(8)]
        public int CommodityCategoryId { get; set; }
        [ProtoMember(9)]
        public string CommodityCategoryName { get; set; }
        [ProtoMember(10)]
        public string Name { get; set; }
        [ProtoMember(11)]
        public int Quantity { get; set; }
        [ProtoMember(12)]
        public int SortOrder { get; set; }

        //Denomination values are for currency Commodities like Coins (which can be priced in USD which can be priced in USP)
        [ProtoMember(13)]
        public int DenominationCommodityId { get; set; }
        [ProtoMember(14)]
        public string DenominationCommodityName { get; set; }
        [ProtoMember(15)]
        public string DenominationCommodityKey { get; set; }
        [ProtoMember(16)]
        public string DenominationCommodityCategoryKey { get; set; }
        [ProtoMember(17)]
        public decimal Price { get; set; }
        [ProtoMember(18)]
        public string IAPSku { get; set; }
        [ProtoMember(19)]
        public int? ABVariantId { get; set; }
        [ProtoMember(20)]
        public int? BannerType { get; set; }
        [ProtoMember(21)]
        public string BannerText { get; set; }
        [ProtoMember(22)]
        public bool IsOnSale { get; set; }
        [ProtoMember(23)]
        public string Subtitle { get; set; }
        [ProtoMember(24)]
        public CommodityItemType ItemType { get; set; }

        [ProtoMember(26)]
        public int? Cap { get; set; }
        [ProtoMember(27)]
        public int? RechargeAmount { get; set; }
        [ProtoMember(28)]
        public TimeSpan? RechargeTime { get; set; }
        /// <summary>
        /// Metadata has no ProtoMember and is not serialized; numbers 25 and 29 are not assigned in
        /// this class.
        /// </summary>
        public Dictionary<string, object> Metadata { get; set; }
        [ProtoMember(30)]
        public bool IsConsumable { get; set; }
        [ProtoMember(31)]
        public int? MaxPurchasesPerUser { get; set; }

        /// <summary>
        /// Clones this object
        /// </summary>
        /// <returns>a cloned object</returns>
        public CommodityInfoDto Clone()
        {
            // Credits is read through its getter, so cloning an instance whose list was null first
            // creates an empty list on the original and then hands that same list to the clone.
            // Credits and Metadata are shared by reference, so adding a credit or metadata entry
            // on one shows on the other.
            return new CommodityInfoDto
            {
                    Credits = Credits,
                    MappedValue = MappedValue,
                    MappedType = MappedType,
                    PriceCategoryId = PriceCategoryId,
                    CommodityPriceId = CommodityPriceId,
                    CommodityId = CommodityId,
                    CommodityKey = CommodityKey,
                    CategoryKey = CategoryKey,
                    CommodityCategoryId = CommodityCategoryId,
                    CommodityCategoryName = CommodityCategoryName,
                    Name = Name,
                    Quantity = Quantity,
                    SortOrder = SortOrder,
                    DenominationCommodityId = DenominationCommodityId,
                    DenominationCommodityName = DenominationCommodityName,
                    DenominationCommodityKey = DenominationCommodityKey,
                    DenominationCommodityCategoryKey = DenominationCommodityCategoryKey,
                    Price = Price,
                    IAPSku = IAPSku,
                    ABVariantId = ABVariantId,
                    BannerType = BannerType,
                    BannerText = BannerText,
                    IsOnSale = IsOnSale,
                    Subtitle = Subtitle,
                    ItemType = ItemType,
                    Cap = Cap,
                    RechargeAmount = RechargeAmount,
                    RechargeTime = RechargeTime,
                    Metadata = Metadata,
                    IsConsumable = IsConsumable,
                    MaxPurchasesPerUser = MaxPurchasesPerUser
            };
        }
	}
}
