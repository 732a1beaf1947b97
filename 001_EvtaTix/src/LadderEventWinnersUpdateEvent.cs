using System.Collections.Generic;

/// <summary>
/// The current ladder event's winners as the transaction server lists them
/// (events/ladder/{id}/winners).
/// </summary>
public class LadderEventWinnersUpdateEvent : GameEvent
{
    public class WinnerInfo
    {
        public string facebookId;
        public string facebookName;
    }

    public List<WinnerInfo> WinnerInfoList;
}
