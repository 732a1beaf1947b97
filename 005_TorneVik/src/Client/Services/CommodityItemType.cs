/*
 * Lists the kinds a client commodity item can be.
 */
namespace TorneVik.Client.Services
{
	public enum CommodityItemType
	{
		Inventory,
		Subscription,
		Giftable
	}
}
