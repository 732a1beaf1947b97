/*
 * Keeps a user's owned items keyed by commodity key in a protobuf-serializable Inventory, built
 * from a server InventoryResponse or a list of InventoryInfo. Lookups return null or zero for
 * absent keys instead of throwing. AppDataId is a small protobuf record holding a freshly
 * generated GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public class GetAllPossibleInventoryResponse
	{
		public Inventory Inventory { get; set; }
	}

	[ProtoContract]
	public class Inventory
	{
		/// <summary>
		/// Proto tag numbers here and on InventoryItem fix the wire layout; changing them makes
		/// previously serialized data read into the wrong fields.
		/// </summary>
		[ProtoMember(1)]
		public Dictionary<string, InventoryItem> InventoryItems = new Dictionary<string, InventoryItem>();

		public Inventory() {}

		public Inventory(InventoryResponse response)
		{
			Init(response.OwnedItems);
		}

		public Inventory(IEnumerable<InventoryInfo> items)
		{
			// Items sharing a commodity key overwrite each other, so the last one wins.
			foreach (var item in items)
			{
				InventoryItems[item.CommodityKey] = new InventoryItem
				{
					Quantity = item.Quantity,
					CommodityKey = item.CommodityKey,
					ModifiedDate = item.ModifiedDate,
					RechargeStartTime = item.RechargeStartTime
				};
			}
		}

		private void Init(Dictionary<string, UserInventoryLineItemDto> items)
		{
			foreach (var kvp in items)
			{
				var lineItem = kvp.Value;
				InventoryItems[kvp.Key] = new InventoryItem
				{
					Quantity = lineItem.Count,
					CommodityKey = kvp.Key,
					ModifiedDate = lineItem.Modified,
					RechargeStartTime = lineItem.RechargeDate
				};
			}
		}

		public InventoryItem Get(string commodityKey)
		{
			InventoryItem res;
			InventoryItems.TryGetValue(commodityKey, out res);
			return res;
		}

		public InventoryItem Create(string commodityKey)
		{
			var item = new InventoryItem
			{
				CommodityKey = commodityKey,
				Quantity = 0
			};
			// Add throws if the key already exists, so call Get first when the item may be
			// present.
			InventoryItems.Add(commodityKey, item);
			return item;
		}

		public int GetQuantity(string commodityKey)
		{
			InventoryItem item;
			if (InventoryItems.TryGetValue(commodityKey, out item))
				return item.Quantity;
			return 0;
		}


		public Dictionary<string, InventoryItem> ToDictionary()
		{
			// A new dictionary over the same InventoryItem objects: adding or removing keys leaves
			// the inventory alone, but editing an item changes it.
			return new Dictionary<string, InventoryItem>(InventoryItems);
		}

		public IEnumerable<InventoryItem> AllItems
		{
			get
			{
				foreach (var itemValue in InventoryItems.Values)
				{
					yield return itemValue;
				}
			}
		}
	}

	[ProtoContract]
	public class InventoryItem : ICloneable
	{
		[ProtoMember(1)]
		public int Quantity { get; set; }

		[ProtoMember(6)]
		public string CommodityKey { get; set; }

		[ProtoMember(7)]
		public DateTime? ModifiedDate { get; set; }

		[ProtoMember(8)]
		public DateTime? RechargeStartTime { get; set; }

		public object Clone()
		{
			// All members are value types, nullable dates or strings, so the shallow copy can be
			// changed without touching the original.
			return MemberwiseClone();
		}
	}

	[ProtoContract]
	public class AppDataId
	{
		[ProtoMember(1)]
		public string Id { get; set; }

		public AppDataId()
		{
			// Every construction makes a new GUID; a stable id depends on the caller reusing a
			// stored instance.
			Id = Guid.NewGuid().ToString();
		}
	}
}
