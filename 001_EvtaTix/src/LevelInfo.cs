using System.Collections.Generic;
using EvtaTix.Match.Core;

/// <summary>
/// The level the player last started: which one, at what difficulty, with which pre-level
/// boosters, and how it went.
/// </summary>
public class LevelInfo
{
    public LevelInfo()
    {
        PrelevelBoosters = new List<BoosterType>();
    }

    public int LevelId { get; set; }
    public int MarkerId { get; set; }
    public int Difficulty { get; set; }
    public bool Success { get; set; }
    public bool PreviouslyCompleted { get; set; }
    public bool PlayTransitionOnLevelWin { get; set; }
    public List<BoosterType> PrelevelBoosters { get; private set; }

    public void SetPrelevelBoosters(List<BoosterType> boosters)
    {
        PrelevelBoosters = new List<BoosterType>(boosters);
    }
}
