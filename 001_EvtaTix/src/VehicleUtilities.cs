using UnityEngine;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Kernel.Logging;

public class VehicleUtilities {

  public VehicleUtilities() {}
  /// <summary>
  /// Gets the localized name.
  /// </summary>
  /// <returns>The localized name.</returns>
  /// <param name="itemId">Item identifier.</param>
  public static string GetLocalizedName(string itemId) {

    return ContentManager.Instance.GetLocalizedName(ItemContentId(itemId));
  }

  /// <summary>
  /// Gets the sprite.
  /// </summary>
  /// <returns>The sprite.</returns>
  /// <param name="itemId">Item identifier.</param>
  public static Sprite GetSprite(string itemId) {

    return ContentManager.Instance.GetSprite(ItemContentId(itemId));
  }

  /// <summary>
  /// Gets the icon.
  /// </summary>
  /// <returns>The icon.</returns>
  /// <param name="itemId">Item identifier.</param>
  public static Sprite GetIcon(string itemId) {

    // Only the icon falls back to the default vehicle on a null or empty id; name and sprite
    // lookups pass the id through unchanged, so "" becomes "_ITEM".
    var item = itemId; 
    if(string.IsNullOrEmpty(item)) {
      item = Constants.DefaultVehicle;
    }
    return ContentManager.Instance.GetSprite(IconContentId(item));
  }

  /// <summary>
  /// Is the vehicle owned?
  /// </summary>
  /// <param name="itemId">Item identifier.</param>
	public static bool IsOwned(string itemId) {

    // Owned means a balance of at least one; zero or a negative balance counts as not owned.
    return GameStoreData.Instance.GetItemBalance(itemId) > 0;
  }


  /// <summary>
  /// Is the vehicle equipped?
  /// </summary>
  /// <param name="itemId">Item identifier.</param>

  public static bool IsEquipped(string itemId) {
		var isEquipped = false;

		var carId = SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerProfile.EquippedVehicle;

		// An empty or null equipped vehicle never matches, so IsEquipped("") and IsEquipped(null)
		// return false even when nothing is equipped.
		if (string.IsNullOrEmpty(carId) || carId != itemId) {
			isEquipped = false;
		} else {
			isEquipped = true;
		}
    return isEquipped;
	}

	/// <summary>
	/// Content keys append a suffix to the item id, e.g. "CAR1" gives "CAR1_ITEM"; the catalogue
	/// must use the same suffix.
	/// </summary>
	public static string ItemContentId(string itemId) {
		return itemId + "_ITEM";
	}

	public static string IconContentId(string itemId) {
		return itemId + "_ICON";
	}
}
