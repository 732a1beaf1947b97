/// <summary>
/// How a RewardWidget shows a reward: filling a progress bar (runner and buildable cards) or
/// counting up a total (currencies and other items).
/// </summary>
public enum RewardWidgetStyle
{
    ProgressBar,
    TotalCount
}
