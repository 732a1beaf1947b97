/// <summary>
/// The widget animator's enter and exit states, for portrait and landscape screens.
/// </summary>
public enum WidgetAnimationState
{
    EnterEdgeWidgetPortrait,
    ExitEdgeWidgetPortrait,
    EnterEdgeWidgetLandscape,
    ExitEdgeWidgetLandscape
}
