/*
 * List view that passes each StoreItemDescription to its row's StoreItemComponent.SetData for
 * display.
 */
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemListView : UIListViewCustom<StoreItemComponent, StoreItemDescription>
{
	protected override void SetData(StoreItemComponent component, StoreItemDescription item)
	{
		component.SetData(item);
	}
}
