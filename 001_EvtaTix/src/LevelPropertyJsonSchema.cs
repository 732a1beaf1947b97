/// <summary>
/// A plain data shape with a hashes string and an isHard flag.
/// </summary>
public class LevelPropertyJsonSchema
{
	public string hashes;
	public bool isHard;
}
