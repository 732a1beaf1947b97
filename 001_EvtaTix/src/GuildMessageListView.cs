/*
 * List view for guild chat rows that sorts messages oldest first by creation time and passes each
 * row's data to the row component.
 */
using System.Linq;
using UnityEngine;

public class GuildMessageListView : UIListViewCustom<GuildMessageItemComponent, GuildMessageItemDescription>
{
	private bool _isStartedGuildMessageListView;
	
	public override void Start()
	{
		// This guard makes repeated Start calls set the sort and run base initialisation only
		// once.
		if( _isStartedGuildMessageListView == true) 
		{
			return;
		}
		_isStartedGuildMessageListView = true;

		SortFunc = (x) => x.OrderBy(y => y.GuildMessage.CreationTimeMillis).ToList();

		base.Start();
	}

	protected override void SetData(GuildMessageItemComponent component, GuildMessageItemDescription item)
	{
		component.SetData(item);
	}
}
