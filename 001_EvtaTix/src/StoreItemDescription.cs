/*
 * Plain data for one store entry, read by StoreItemComponent.SetData to fill a row.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StoreItemDescription
{
	public Sprite Icon { get; set; }
	public string Title { get; set; }
	public string Price { get; set; }
	public string Description { get; set; }
	public string CurrencyPackItemId { get; set; }
	public Dictionary<string, int> RewardMap { get; set; }
	public long GrantsUnlimitedLivesMillis { get; set; }
#region Equality Members
	public override int GetHashCode()
	{
		// The hash XORs the hashes of the icon, the title and the price.
		return Icon.GetHashCode() ^ Title.GetHashCode() ^ Price.GetHashCode();
	}

	public override bool Equals(object obj)
	{
		// Equality compares Title alone, so entries with the same title are equal even when their
		// other fields differ; null and other types are never equal.
		StoreItemDescription other = obj as StoreItemDescription;
		if (other == null)
		{
			return false;
		}

		return (this.Title == other.Title);
	}
#endregion
}
