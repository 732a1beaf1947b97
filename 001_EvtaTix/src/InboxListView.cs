/*
 * List view for inbox rows that passes each row's data to InboxItemComponent.SetData.
 */
using UnityEngine;
using UIWidgets;

public class InboxListView : UIListViewCustom<InboxItemComponent, InboxItemDescription>
{
	protected override void SetData( InboxItemComponent component, InboxItemDescription item )
	{
		component.SetData(item);
	}
}
