using System.Collections.Generic;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Client commodity types that have some shared UI capabilities. The endgoal is 
	/// that consumers of the client services layer won't really know the difference if
	/// they are talking to various commodity types
	/// </summary>
	public interface ICommodityBase
	{
		/// <summary>
		/// CommodityItemType says whether this is inventory, a subscription or a giftable item.
		/// </summary>
		CommodityItemType ItemType { get; set; }
		int Quantity { get; set; }
		string Name { get; set; }
		/// <summary>
		/// Matched against the constants in CommodityKeys to recognise special items such as XP and
		/// RemoveAds.
		/// </summary>
		string CommodityKey { get; set; }
		/// <summary>
		/// Used by the QA team to override icons and titles for inventory items things
		/// including coins, hints, and removeAds
		/// </summary>
		Dictionary<string, string> Metadata { get; set; }
		int? MappedValue { get; set; }

		string GetIconName();
	}
}
