using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Model for commodity products, displays on Buddy Cash page and related dialogs
    /// </summary>
    [ProtoContract]
    public class ProductInfo
    {
        /// <summary>
        /// Internal BelmeNix Product ID
        /// </summary>
        [ProtoMember(1)]
        public int Id { get; set; }

        /// <summary>
        /// BelmeNix Store Listing - AAPL_[namespace]_[bundleid]_N.NN
        /// </summary>
        [ProtoMember(2)]
        public string Sku { get; set; }

        /// <summary>
        /// Product Title
        /// </summary>
        [ProtoMember(3)]
        public string Title { get; set; }

        /// <summary>
        /// Product SubTitle
        /// </summary>
        [ProtoMember(4)]
        public string SubTitle { get; set; }

        /// <summary>
        /// Product Price in Dollars
        /// </summary>
        [ProtoMember(5)]
        public decimal Price { get; set; }

        /// <summary>
        /// Total quantity, if exists, $ amount to get disabled in cheapest to most expensive
        /// </summary>
        [ProtoMember(6)]
        public int Quantity { get; set; }

        /// <summary>
        /// Banner Type ID (NULL if should not be displayed)
        /// </summary>
        [ProtoMember(7)]
        public Int32? BannerType { get; set; }

        /// <summary>
        /// Banner Text (NULL if should not be displayed)
        /// </summary>
        [ProtoMember(8)]
        public string BannerText { get; set; }

        /// <summary>
        /// Field number 9 is part of the wire format; existing numbers must never be reused or
        /// renumbered for a new field.
        /// </summary>
        [ProtoMember(9)]
        public bool IsOnSale { get; set; }

    }
}
