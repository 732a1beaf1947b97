/*
 * Holds the puzzle configuration: locations by id, location metas, and the id of the main meta,
 * whose id list sets the play order. UpdateLocations replaces all three and then raises
 * LocationDataUpdatedEvent. Lookups by index go through the main meta's ordered list, and display
 * numbers count puzzles across locations in that order. The loaders fetch location background,
 * board background and thumbnail assets from bundles, waiting for the downloadable-content ready
 * event when content is not yet available.
 */
using System.Collections.Generic;
using System.Linq;
using Pantheon.Common.Modules.Puzzles;
using EvtaTix.Match.Core;
using EvtaTix.Puzzle;
using EvtaTix.ServerModels;
using EvtaTix.UtilityMonoBehaviors;
using TorneVik.Client.Services;
using TorneVik.Common;
using UnityEngine;

public class LocationDataManager
{
	public Dictionary<string, LocationDto> Locations { get; private set; }

	public Dictionary<string, LocationMetaDto> LocationMetas { get; private set; }

	public string MainMetaId { get; private set; }

	public void UpdateLocations(PuzzleConfigResponse config)
	{
		Locations = config.Locations;
		LocationMetas = config.LocationMeta;
		MainMetaId = config.MainLocationMeta;
		// Raised only after all three fields are assigned, so listeners see consistent data.
		Events.Instance.Raise(new LocationDataUpdatedEvent());
	}

	public LocationDto GetLocation(string id)
	{
		// Returns null instead of throwing when nothing is loaded or the id is unknown.
		return Locations == null || !Locations.ContainsKey(id) ? null : Locations[id];
	}

	public IEnumerable<LocationDto> LocationsInOrder
	{
		get
		{
			LocationMetaDto mainMeta;
			// Yields nothing when the main meta id is absent. If LocationMetas is null,
			// enumerating throws.
			if (!LocationMetas.TryGetValue(MainMetaId, out mainMeta))
				yield break;

			foreach (string locationId in mainMeta.LocationMeta)
			{
				LocationDto location;
				// Ids listed in the meta but missing from Locations are skipped, so positions here
				// can differ from positions in the meta list.
				if (Locations.TryGetValue(locationId, out location))
					yield return location;
			}
		}
	}

	public PuzzleDto GetPuzzle(int locationIndex, int puzzleIndex)
	{
		string locationId = GetLocationId(locationIndex);
		return GetPuzzle(locationId, puzzleIndex);
	}

	public string GetLocationId(int locationIndex)
	{
		// Null when metas are not loaded; an index outside the meta list throws.
		return (LocationMetas == null || !LocationMetas.ContainsKey(MainMetaId)) ? null : LocationMetas[MainMetaId].LocationMeta[locationIndex];
	}

	public PuzzleDto GetPuzzle(string locationId, int puzzleIndex)
	{
		// Throws for an unknown location id or a puzzle index out of range.
		return Locations[locationId].Puzzles[puzzleIndex];
	}

	public string GetPuzzleId(string locationId, int puzzleIndex)
	{
		return Locations[locationId].Puzzles[puzzleIndex].ContentItem;
	}

	/// <summary>
	/// One-based position in play order. Example: location A with 3 puzzles, then B with 2; B's
	/// second puzzle gives 5. An id that is not found gives 6, one past the total.
	/// </summary>
	public int GetLevelDisplayNumberForFullId(string fullPuzzleId)
	{
		var levelDisplayNumber = 1;
		foreach (var location in LocationsInOrder)
		{
			foreach (var puzzle in location.Puzzles)
			{
				if (puzzle.ContentItem == fullPuzzleId)
				{
					return levelDisplayNumber;
				}
				++levelDisplayNumber;
			}
		}
		return levelDisplayNumber;
	}

	public int GetLevelDisplayNumberForIndex(int puzzleId)
	{
		// Builds the content id from the prefix, so 7 becomes "Level7", then counts the same way
		// as GetLevelDisplayNumberForFullId.
		var fullLevelIdentifier = string.Format("{0}{1}","Level",puzzleId);
		var levelDisplayNumber = 1;
		foreach (var location in LocationsInOrder)
		{
			foreach (var puzzle in location.Puzzles)
			{
				if (puzzle.ContentItem == fullLevelIdentifier)
				{
					return levelDisplayNumber;
				}
				++levelDisplayNumber;
			}
		}
		return levelDisplayNumber;
	}

	public bool IsLastPuzzle(int locationIndex, int puzzleIndex)
	{
		// Compares against the size of the ordered list, not the Locations dictionary.
		return LocationsInOrder.Count() - 1 == locationIndex && LocationsInOrder.ElementAt(locationIndex).Puzzles.Count - 1 == puzzleIndex;
	}

	/// <summary>
	/// All three loaders return null and deliver the asset only through the callback. Each request
	/// made while content is not ready registers its own handler, so all of them run when the
	/// ready event fires.
	/// </summary>
	public GameObject GetLocationBG(string bundleId, System.Action<GameObject> callback = null)
	{
		var dlc = CommonServiceFactory.GetService<DownloadableContentService>();
		if (dlc.IsContentReady)
		{
			GetLocationBGFromDLC(dlc, bundleId, callback);
		}
		else
		{
			// Declared before assignment so the lambda can capture it and unregister itself.
			IDomainEventHandler handler = null;
			handler = DomainEvents.RegisterDomainEventHandler<DownloadableContentReadyEvent>(
				evt =>
				{
					// Unregistered first, so each request's handler runs once.
					DomainEvents.UnregisterDomainEventHandler(handler);
					GetLocationBGFromDLC(dlc, bundleId, callback);
				});
		}
		return null;
	}

	/// <summary>
	/// Same pattern as GetLocationBG, loading the "boardbg" sprite.
	/// </summary>
	public Sprite GetBoardBG(string bundleId, System.Action<Sprite> callback = null)
	{
		var dlc = CommonServiceFactory.GetService<DownloadableContentService>();
		if (dlc.IsContentReady)
		{
			GetBoardBGFromDLC(dlc, bundleId, callback);
		}
		else
		{
			IDomainEventHandler handler = null;
			handler = DomainEvents.RegisterDomainEventHandler<DownloadableContentReadyEvent>(
				evt =>
				{
					DomainEvents.UnregisterDomainEventHandler(handler);
					GetBoardBGFromDLC(dlc, bundleId, callback);
				});
		}
		return null;
	}

	/// <summary>
	/// Same pattern, loading the "thumbnail" sprite; the return type is GameObject but the asset
	/// arrives through a Sprite callback.
	/// </summary>
	public GameObject GetThumbnail(string bundleId, System.Action<Sprite> callback = null)
	{
		var dlc = CommonServiceFactory.GetService<DownloadableContentService>();
		if (dlc.IsContentReady)
		{
			GetThumbnailFromDLC(dlc, bundleId, callback);
		}
		else
		{
			IDomainEventHandler handler = null;
			handler = DomainEvents.RegisterDomainEventHandler<DownloadableContentReadyEvent>(
				evt =>
				{
					DomainEvents.UnregisterDomainEventHandler(handler);
					GetThumbnailFromDLC(dlc, bundleId, callback);
				});
		}
		return null;
	}

	/// <summary>
	/// The callback is skipped when null, so calling with the default null callback is allowed.
	/// </summary>
	private void GetLocationBGFromDLC(DownloadableContentService dlc, string bundleId, System.Action<GameObject> callback)
	{
		// Uses the LoadAllAssets strategy with the fixed asset name "locbg" inside the given
		// bundle.
		CommonServiceFactory.GetService<IAssetBundleManager>().LoadAsset<GameObject>(bundleId, "locbg",
		                                                                             	(texture) =>
		                                                                             	{
		                                                                             		if (callback != null) callback.Invoke(texture);
		                                                                             	},
		                                                                             	AssetBundleLoadStrategy.LoadAllAssets);
	}
	private void GetBoardBGFromDLC(DownloadableContentService dlc, string bundleId, System.Action<Sprite> callback)
	{
		CommonServiceFactory.GetService<IAssetBundleManager>().LoadAsset<Sprite>(bundleId, "boardbg",
		                                                                         	(texture) =>
		                                                                         	{
		                                                                         		if (callback != null) callback.Invoke(texture);
		                                                                         	},
		                                                                         	AssetBundleLoadStrategy.LoadAllAssets);
	}
	private void GetThumbnailFromDLC(DownloadableContentService dlc, string bundleId, System.Action<Sprite> callback)
	{
		CommonServiceFactory.GetService<IAssetBundleManager>().LoadAsset<Sprite>(bundleId, "thumbnail",
		                                                                         	(texture) =>
		                                                                         	{
		                                                                         		if (callback != null) callback.Invoke(texture);
		                                                                         	},
		                                                                         	AssetBundleLoadStrategy.LoadAllAssets);
	}
}
