namespace TorneVik.Common.Modules.GameConfiguration
{
    /// <summary>
    /// Includes color definitions to allow for the customization of specific store items.
    /// </summary>
    public class StoreListingStyle
    {
        /// <summary>
        /// The background color for an item's header, when it's not part of a bundle.
        /// </summary>
        public string BasicHeaderColor { get; set; }
        /// <summary>
        /// The background color for an item's header, when it is part of a bundle.
        /// </summary>
        public string BundleHeaderColor { get; set; }
        /// <summary>
        /// The background color, for a panel lying directly beneath where the name and description of the item's contents are displayed.
        /// </summary>
        public string PanelBackingColorOne { get; set; }
        /// <summary>
        /// The background color, for the panel lying directly beneath where the price of the bundle, and the cost savings are displayed.
        /// </summary>
        public string PanelBackingColorTwo { get; set; }
        /// <summary>
        /// The color of the border surrounding the entirety of the item.
        /// </summary>
        public string BorderColor { get; set; }
    }
}
