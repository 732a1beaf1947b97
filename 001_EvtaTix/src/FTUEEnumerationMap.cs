/*
 * An asset holding serialized Id/Number pairs. GetFTUENumber returns the Number of the first entry
 * whose Id matches, or null when none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class FTUEEnumerationMap : ScriptableObject 
{
	public List<Entry> Entries = new List<Entry>();

	[System.Serializable]
	public class Entry
	{
		public string Id;
		public string Number;
	}

	public Entry GetItemById(string id)
	{
		return Entries.Find(x => x.Id.Equals(id));
	}
	
	public string GetFTUENumber(string id)
	{
		Entry entry = GetItemById(id);
		return entry != null ? entry.Number : null;
	}
}
