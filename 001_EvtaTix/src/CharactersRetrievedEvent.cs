/// <summary>
/// The list of characters and their outfits is known (CharacterManager.CharacterKeys, GetOutfits).
/// </summary>
public class CharactersRetrievedEvent : GameEvent
{
}
