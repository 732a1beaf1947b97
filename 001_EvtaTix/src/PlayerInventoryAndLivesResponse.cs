using System.Collections.Generic;

/// <summary>
/// The transaction server's answer to a change of inventory: the lives (when they changed) and the
/// inventory under "inventory".
/// </summary>
public class PlayerInventoryAndLivesResponse
{
    public PlayerLives playerLives;
    public Dictionary<string, Dictionary<string, int>> playerInventory;
}
