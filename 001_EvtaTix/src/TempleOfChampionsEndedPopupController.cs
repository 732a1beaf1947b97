/// <summary>
/// Tells a player who saw the Temple of Champions that it has ended; its text and art come with its
/// prefab.
/// </summary>
public class TempleOfChampionsEndedPopupController : PopupController
{
}
