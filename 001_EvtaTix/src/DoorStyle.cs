/// <summary>
/// How the board's door opens (Door picks one at random; each has its animator trigger).
/// </summary>
public enum DoorStyle
{
    FullSplit,
    VerticalSplit,
    HorizontalSplit,
    TopSplit,
    BottomSplit
}
