/*
 * String key for store metadata: the original commodity price id.
 */
namespace TorneVik.Client.Services
{
	public static class StoreMetadataKeys
	{
		public const string OriginalCommodityPriceId = "OriginalCommodityPriceId";
	}
}
