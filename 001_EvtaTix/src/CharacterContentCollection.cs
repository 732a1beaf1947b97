/// <summary>
/// The characters one bundle or resource brings in.
/// </summary>
public class CharacterContentCollection : ContentCollection<CharacterItemEntry>
{
}
