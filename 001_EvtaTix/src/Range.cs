namespace EvtaTix.ServerModels
{
    /// <summary>
    /// The server models' range. SpreadTable and LevelUpRewardTable name it (as Range) and use no
    /// member of it.
    /// </summary>
    public class Range
    {
    }
}
