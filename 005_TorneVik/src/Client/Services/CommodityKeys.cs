namespace TorneVik.Client.Services
{
	/// <summary>
	/// See these constants to know what is keyed off of the special commodityKey value - this didn't used to 
	/// be possible - it used to be keyed off strings returned by call to GetTitle and GetIcon, which has to
	/// go away for localization / i18n reasons.
	/// </summary>
	public static class CommodityKeys
	{
		/// <summary>
		/// XP special commodity key
		/// </summary>
		public const string XP = "Stars";

		/// <summary>
		/// Icon special commodity key
		/// </summary>
		public const string Icon = "Icon";

		/// <summary>
		/// RemoveAds special commodity key. This might be useful in things like the WelcomeScreen where we're providing the user
		/// with their starting items
		/// </summary>
		public const string RemoveAds = "NoAds";

		/// <summary>
		/// Values are fixed integer ids, so changing one changes what any stored value refers to.
		/// </summary>
		public static class Denominations
		{
			public const int USD = 1;
		}
	}
}
