namespace EconomyEditorUnitTesting
{
    /// <summary>
    /// Members take the implicit values 0 to 4 in declared order, so inserting or reordering
    /// changes any stored integer.
    /// </summary>
    public enum RewardType
    {
        n,
        w,
        r,
        m,
        t,

        // The names the economy checks use for the same kinds.
        none = n,
        weightedReward = w,
        reward = r,
        map = m,
        rewardTable = t
    }
}
