/*
 * Base for content managers that keep entries of type T in a list of dictionaries keyed by content
 * key. Construction creates the list, subscribes ResetSystem to application restarts, and calls
 * the subclass's Initialize. LoadFromContentCollection fills a given dictionary from a collection
 * and raises a loaded event for each entry. GetItem and ContainsItemId search the dictionaries in
 * list order and stop at the first match.
 */
using UnityEngine;
using System.Collections.Generic;
using EvtaTix.Utilities;

public abstract class BaseContentManager<T> : IVerboseLogger where T : ContentEntry
{
	/// <summary>
	/// Searched in order, so an earlier dictionary wins when a key appears in more than one.
	/// </summary>
	protected List<Dictionary<string, T>> _allContent;

	public BaseContentManager()
	{
		// Initialize is abstract and runs from this base constructor, before the subclass
		// constructor body.
		Init();
	}

	private void Init()
	{
		_allContent = new List<Dictionary<string, T>>();
		Events.Instance.AddListener<ApplicationRestartEvent>(OnAppRestarted);

		Initialize();
	}

	private void OnAppRestarted(ApplicationRestartEvent ev)
	{
		ResetSystem();
	}

	protected virtual bool LoadAssetBundleContent(Dictionary<string, T> dict, string path, AssetBundle bundle = null)
	{
		return false;
	}

	#region Logging

	public bool VerboseLog
	{
		get
		{
			return false;
		}
	}

	public void DebugInfoIfVerbose(string s)
	{
		if (VerboseLog)
		{}
	}

	#endregion

	#region Child implementation

	// Child should call this in whatever manner they deem best - cannot load /all content/
	// until all systems are turned on (2 pass initialization)
	protected abstract void Initialize();
	protected abstract void ResetSystem();

	// Child has their own internal way of comparing for overrides
	protected virtual bool LoadFromContentCollection(ContentCollection<T> contentCollection, Dictionary<string, T> dict)
	{
		// Returns true when at least one entry was stored or the collection is empty. A null
		// collection, or one holding only null or keyless entries, returns false.
		bool successfulLoad = false;
		if (contentCollection == null)
		{
			DebugLog.LogError("Content Collection is null");
		}
		else
		{
			DebugInfoIfVerbose("Loading from content collection: " + contentCollection.name);
			foreach (T entry in contentCollection.ContentItems)
			{
				if (entry == null || string.IsNullOrEmpty(entry.ContentKey))
				{
					DebugLog.LogError("Content or Content ID null... Skipping item...");
				}
				else
				{
					// The duplicate check covers every dictionary in _allContent, not only dict.
					// Within dict, a later entry with the same key replaces the earlier one.
					if (ContainsItemId(entry.ContentKey))
					{
						DebugLog.LogWarning("Content Manager: Duplicate key detected: " + entry.ContentKey + ". Will override content.");
					}
					dict[entry.ContentKey] = entry;
					DebugInfoIfVerbose("<color=cyan>Item loaded - </color>" + entry.ContentKey);

					Events.Instance.Raise(new UIContentLoadedEvent()
					{
						ContentID = entry.ContentKey
					});
					successfulLoad = true;
				}
			}

			if (contentCollection.ContentItems.Count == 0)
			{
				successfulLoad = true;
			}
		}
		return successfulLoad;
	}

	protected virtual void UnloadElements(Dictionary<string, T> dict)
	{
		dict.Clear();
	}

	#endregion

	#region Public calls

	public T GetItem(string itemId)
	{
		T retItem = null;
		for (int i = 0; i < _allContent.Count; ++i)
		{
			if (_allContent[i].ContainsKey(itemId))
			{
				retItem = _allContent[i][itemId];
				break;
			}
		}

		if (retItem == null)
		{
			DebugLog.LogWarning("Could not find Item Entry for requested Id: " + itemId);
		}

		return retItem;
	}

	public string GetLocalizedName(string itemId)
	{
		// A missing item, or one that is not a ContentItemEntry, gives null here and a
		// NullReferenceException on ItemName.
		return I2.Loc.ScriptLocalization.Get((GetItem(itemId) as ContentItemEntry).ItemName);
	}

	public string GetLocalizedPluralName(string itemId)
	{
		// The localization key is the item name with "_Plural" appended.
		return I2.Loc.ScriptLocalization.Get((GetItem(itemId) as ContentItemEntry).ItemName + "_Plural");
	}

	#endregion

	#region Private impl

	protected bool ContainsItemId(string itemId)
	{
		bool result = false;

		for (int i = 0; i < _allContent.Count; ++i)
		{
			if (_allContent[i].ContainsKey(itemId))
			{
				result = true;
				break;
			}
		}

		return result;
	}

	#endregion
}
