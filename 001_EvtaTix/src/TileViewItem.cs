/*
 * Serializable data for one tile: icon, display name, id and selection.
 */
using UnityEngine;

[System.Serializable]
public class TileViewItem
{
	[SerializeField]
	public Sprite Icon;
	[SerializeField]
	public string Name;
	[SerializeField]
	public string ID;
	[SerializeField]
	public bool IsSelected;
}
