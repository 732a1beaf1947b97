/*
 * Extends the UIWidgets custom list view so that every resize and every replacement of the item
 * list also runs the callbacks registered on the sibling UIListViewCustomRegister.
 */
using UnityEngine;
using UIWidgets;
using EvtaTix.Utilities;

[RequireComponent(typeof(UIListViewCustomRegister))]
public class UIListViewCustom<TComponent, TItem> : ListViewCustom<TComponent, TItem>
    where TComponent : ListViewItem 
{
    private UIListViewCustomRegister _listRegister;

    protected override void Awake()
    {
        // The register is cached before base.Awake runs.
        _listRegister = base.gameObject.GetComponent<UIListViewCustomRegister>();
        base.Awake();
    }

    private void RunResizeCallbacks()
    {
        if (_listRegister != null)
        {
            _listRegister.RunResizeCallbacks();
        }
        else
        {
            DebugLog.LogError("No UIListViewCustomRegister found on " + gameObject.name);
        }
    }

    public override void Resize()
    {
        // Callbacks run after the base work, so they see the list's new layout.
        base.Resize();
        RunResizeCallbacks();
    }

    protected override void SetNewItems(ObservableList<TItem> newItems)
    {
        base.SetNewItems(newItems);
        RunResizeCallbacks();
    }
}
