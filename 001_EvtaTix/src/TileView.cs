/*
 * Tile list of TileViewItem entries sorted by Name and drawn by TileViewComponent. Adding an item
 * or replacing the list sets a flag, and LateUpdate then runs the sibling
 * UIListViewCustomRegister's resize callbacks once, so several changes in one frame trigger a
 * single run.
 */
using System.Linq;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Utilities;

/// <summary>
/// TileView.
/// </summary>
[RequireComponent(typeof(UIListViewCustomRegister))]
public class TileView : TileView<TileViewComponent, TileViewItem>
{
	UIListViewCustomRegister _listRegister;
	bool isStartedTileView;
	bool _resized;

	protected override void Awake()
	{
		_listRegister = this.gameObject.GetComponent<UIListViewCustomRegister>();
		base.Awake();
	}

	public override void Start()
	{
		// Start is public and may run more than once; the flag limits the sort setup and
		// base.Start to the first call.
		if (isStartedTileView)
		{
			return;
		}
		isStartedTileView = true;
		
        SortFunc = x => x.OrderBy(y => y.Name).ToList();

		base.Start();
	}

	/// <summary>
	/// Sets the component data.
	/// </summary>
	/// <param name="component">Component.</param>
	/// <param name="item">Item.</param>
	protected override void SetData(TileViewComponent component, TileViewItem item)
	{
		component.SetData(item);
	}

    public override int Add(TileViewItem item)
    {
        int res = base.Add(item);
		_resized = true;
		return res;
    }

    protected override void SetNewItems(ObservableList<TileViewItem> newItems)
    {
        base.SetNewItems(newItems);
		_resized = true;
    }

	protected virtual void LateUpdate()
	{
		if (_resized)
		{
			_resized = false;
			if (_listRegister != null)
			{
				_listRegister.RunResizeCallbacks();
			}
			else
			{
				DebugLog.LogError("No UIListViewCustomRegister found on " + this.gameObject.name);
			}
		}
	}
}
