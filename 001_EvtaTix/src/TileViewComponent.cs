/*
 * Displays one TileViewItem as a picture, a name and a selection toggle, and clears all three for
 * a null item.
 */
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class TileViewComponent : ListViewItem
{
	[SerializeField]
	public Image Picture;
	[SerializeField]
	public Text PlayerName;
	[SerializeField]
	public Toggle Checkmark;

	public bool SetNativeSize = true;

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="item">Item.</param>
	public void SetData(TileViewItem item)
	{
		if (item == null)
		{
			Picture.sprite = null;
			PlayerName.text = string.Empty;
			Checkmark.isOn = false;
		}
		else
		{
			Picture.sprite = item.Icon;
			PlayerName.text = item.Name;
			Checkmark.isOn = item.IsSelected;
		}

		if (SetNativeSize)
		{Picture.SetNativeSize();}
		// An Image with no sprite draws a solid rectangle, so it is made fully transparent;
		// otherwise it is tinted white so the sprite shows unchanged.
		Picture.color = (Picture.sprite == null) ? Color.clear : Color.white;
	}


}
