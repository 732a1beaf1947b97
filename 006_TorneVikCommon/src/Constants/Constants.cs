/*
 * Groups fixed string keys into nested classes: buff categories, club special perk identifiers,
 * buff and subscription metadata keys, and club fields for reward inbox metadata.
 */
namespace TorneVik.Common.Constants
{
	public class Constants
	{
        public class BuffCategories
        {
            public const string Generic = "Generic";
            public const string CommodityDonation = "CommodityDonation";
        }

		/// <summary>
		/// Some constant names differ from their string values, e.g. DonationIncreaseTeamBonus
		/// holds "DonationAmountIncreaseTeamBonus", so compare against the value, not the name.
		/// </summary>
		public class ClubSpecialPerks
		{
			public const string CapacityBoost = "ClubCapacityBoost";
			public const string StorePurchaseTeamBonus = "StorePurchaseTeamBonus";
			public const string DonationIncreaseTeamBonus = "DonationAmountIncreaseTeamBonus";
			public const string DonationRequestedIncreaseTeamBonus = "DonationRequestAmountIncreaseTeamBonus";
			public const string ClubDiamondRewards = "ClubDiamondRewards";
		}

		public class BuffMetadataKeys
		{
			public const string CommodityCategory = "CommodityCategory";
			public const string Amount = "Amount";
		}

		public class SubscriptionMetadataKeys
		{
			public const string Description = "SubscriptionDescription";
			public const string Duration = "SubscriptionDuration";
			public const string GracePeriod = "SubscriptionGracePeriod";
		}
        public class RewardInboxMetadata
        {
            /// <summary>
            /// These keys are lower snake case, unlike the PascalCase values in the other groups.
            /// </summary>
            public class ClubsMetaData
            {
                public const string ClubId = "club_id";
                public const string ClubName = "club_name";
                public const string ClubImage = "club_image";
                public const string RequestStatus = "request_status";
                public const string ClubLevel = "club_level";
            }
		}
	}
}
