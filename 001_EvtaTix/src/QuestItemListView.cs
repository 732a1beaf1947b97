/*
 * Binds each quest row from its description and finds the first and last rows on screen; both
 * lookups go through GetRows.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The quest list of the social panel's quest tab; binds each row from its description.
/// </summary>
public class QuestItemListView : UIListViewCustom<QuestItemComponent, QuestItemDescription>
{
    public ScrollRect ScrollRect;

    protected override void SetData(QuestItemComponent component, QuestItemDescription item)
    {
        component.SetData(item);
    }

    public Transform GetFirstItemTransform()
    {
        QuestItemComponent[] rows = GetRows();
        return rows.Length > 0 ? rows[0].transform : null;
    }

    public Transform GetLastItemTransform()
    {
        QuestItemComponent[] rows = GetRows();
        return rows.Length > 0 ? rows[rows.Length - 1].transform : null;
    }

    private QuestItemComponent[] GetRows()
    {
        Transform container = Container != null ? Container : DefaultItem.transform.parent;
        // The default item is the row template and sits among the searched children, so it is
        // filtered out; with only the template present, both lookups return null.
        return System.Array.FindAll(container.GetComponentsInChildren<QuestItemComponent>(), row => row != DefaultItem);
    }
}
