using System.Collections.Generic;

/// <summary>
/// The player's profile from the transaction server: name, Facebook link and friends, the FTUE
/// steps done, login record and the vehicle equipped.
/// </summary>
public class PlayerProfile
{
    public PlayerProfile(string playerName, string facebookId, int currentCardNumber, int daysLoggedIn, long lastLoginTimeMillis, string equippedVehicle)
    {
        PlayerName = playerName;
        FacebookId = facebookId;
        CurrentCardNumber = currentCardNumber;
        DaysLoggedIn = daysLoggedIn;
        LastLoginTimeMillis = lastLoginTimeMillis;
        EquippedVehicle = equippedVehicle;
        FacebookFriends = new List<string>();
        FTUESteps = new List<string>();
    }

    public string PlayerName { get; private set; }
    public string FacebookId { get; private set; }
    public int CurrentCardNumber { get; private set; }
    public int DaysLoggedIn { get; private set; }
    public long LastLoginTimeMillis { get; private set; }
    public string EquippedVehicle { get; set; }
    public List<string> FacebookFriends { get; private set; }
    public List<string> FTUESteps { get; private set; }
}
