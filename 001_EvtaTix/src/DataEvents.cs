using Pantheon.Common;
using EvtaTix.Constants;

/// <summary>
/// User Data Initialized.
/// </summary>
public class UserDataInitializedEvent : GameEvent
{
}

/// <summary>
/// Location Data Initialized.
/// </summary>
public class LocationDataUpdatedEvent : GameEvent
{
}

/// <summary>
/// Temple of Champions Data Initialized.
/// </summary>
public class TempleOfChampionsDataUpdatedEvent : GameEvent
{
}

/// <summary>
/// Tile puzzle progress data updated.
/// </summary>
public class PuzzleProgressDataUpdatedEvent : GameEvent
{
}

/// <summary>
/// Inventory Data Initialized.
/// </summary>
public class InventoryDataReadyEvent : GameEvent
{
}

/// <summary>
/// Fires when the highest location ID is calculated
/// </summary>
public class HighestLocationCalculatedEvent : GameEvent
{
   /// <summary>
   /// Carries the highest location ID in HighestUnlockedLocationId.
   /// </summary>
   public HighestLocationCalculatedEvent( int locationId )
   {
      HighestUnlockedLocationId = locationId;
   }

   /// <summary>
   /// Has a public setter, so listeners can change the value other listeners later read.
   /// </summary>
   public int HighestUnlockedLocationId { get; set; }
}

/// <summary>
/// An event for when a chest is opened
/// </summary>
public class ProgressionChestOpenedEvent : GameEvent
{
}

/// <summary>
/// An event for when a star chest is opened
/// </summary>
public class StarChestOpenedEvent : GameEvent
{
}
