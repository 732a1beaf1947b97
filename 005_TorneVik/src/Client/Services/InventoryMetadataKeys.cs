/*
 * String keys for inventory metadata entries: title and icon.
 */
namespace TorneVik.Client.Services
{
	public static class InventoryMetadataKeys
	{
		public const string Title = "Title";

		public const string Icon = "Icon";
	}
}
