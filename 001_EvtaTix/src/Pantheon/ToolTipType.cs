namespace Pantheon
{
	/// <summary>
	/// The tooltip layouts TooltipPrefabs holds a prefab for; the idle tutorial asks for the centred one.
	/// </summary>
	public enum ToolTipType
	{
		CenterAligned
	}
}
