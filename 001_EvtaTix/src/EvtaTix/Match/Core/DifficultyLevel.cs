namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Difficulty ids are 1-based: difficulty d is the level variation at index d - 1.
    /// </summary>
    public enum DifficultyLevel
    {
        NORMAL = 1
    }
}
