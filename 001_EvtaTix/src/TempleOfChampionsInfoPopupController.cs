/// <summary>
/// Tells a player who has completed every puzzle that the Temple of Champions runs; its text and
/// art come with its prefab.
/// </summary>
public class TempleOfChampionsInfoPopupController : PopupController
{
}
