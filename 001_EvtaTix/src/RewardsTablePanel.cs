/*
 * Works out on-screen positions for reward tokens by using inactive layout slots as a template.
 * Each call turns the panel on, activates the first slots of the character and item groups, and
 * forces an immediate layout rebuild. It then reads the world positions of the active slots, item
 * slots first and character slots second, and turns the panel off again within the same call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardsTablePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject _characterTokens;

    [SerializeField]
    private GameObject _itemTokens;

    public void CalculatePositions(int characterTokenCount, int itemCount, out List<Vector3> positions, out Vector2 sizes)
    {
        base.gameObject.SetActive(true);
        EnableItems(_characterTokens, characterTokenCount);
        EnableItems(_itemTokens, itemCount);
        // Forcing the rebuild makes the slot positions current in this frame; without it the
        // layout would not yet reflect the newly activated slots.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_characterTokens.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(_itemTokens.GetComponent<RectTransform>());
        List<Vector3> positionsFromActiveItems = GetPositionsFromActiveItems(_characterTokens);
        List<Vector3> positionsFromActiveItems2 = GetPositionsFromActiveItems(_itemTokens);
        // The grid cell size of the character group is returned as the size for all tokens.
        Vector2 cellSize = _characterTokens.GetComponent<GridLayoutGroup>().cellSize;
        positions = new List<Vector3>(positionsFromActiveItems.Count + positionsFromActiveItems2.Count);
        positions.AddRange(positionsFromActiveItems2);
        positions.AddRange(positionsFromActiveItems);
        sizes = cellSize;
        base.gameObject.SetActive(false);
    }

    public void CalculatePositions(Dictionary<string, int> rewards, out List<Vector3> positions)
    {
        base.gameObject.SetActive(true);
        // EnableItems returns the number of non-null children, not how many it activated. For
        // example, with 3 character slots and 5 rewards, all 3 character slots are activated and 2
        // item slots.
        int num = EnableItems(_characterTokens, rewards.Count);
        EnableItems(_itemTokens, rewards.Count - num);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_characterTokens.GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(_itemTokens.GetComponent<RectTransform>());
        List<Vector3> positionsFromActiveItems = GetPositionsFromActiveItems(_characterTokens);
        List<Vector3> positionsFromActiveItems2 = GetPositionsFromActiveItems(_itemTokens);
        positions = new List<Vector3>(positionsFromActiveItems.Count + positionsFromActiveItems2.Count);
        positions.AddRange(positionsFromActiveItems2);
        positions.AddRange(positionsFromActiveItems);
        base.gameObject.SetActive(false);
    }

    private int EnableItems(GameObject parentGameObject, int count)
    {
        // Asking for more slots than exist only logs an error, and every slot is then activated.
        if (count > parentGameObject.transform.childCount)
        {
            Debug.LogErrorFormat("{0} items were provided while '{1}' only supports {2}", count, parentGameObject.name, parentGameObject.transform.childCount);
        }
        int num = 0;
        if (count > 0)
        {
            for (int i = 0; i < parentGameObject.transform.childCount; i++)
            {
                GameObject gameObject = parentGameObject.transform.GetChild(i).gameObject;
                if (gameObject != null)
                {
                    // Activates the first count children and deactivates the rest, so earlier
                    // calls leave nothing behind.
                    gameObject.SetActive(i < count);
                    num++;
                }
            }
        }
        else
        {
            DisableItems(parentGameObject);
        }
        return num;
    }

    private void DisableItems(GameObject parentGameObject)
    {
        for (int i = 0; i < parentGameObject.transform.childCount; i++)
        {
            GameObject gameObject = parentGameObject.transform.GetChild(i).gameObject;
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }

    private List<Vector3> GetPositionsFromActiveItems(GameObject parentGameObject)
    {
        List<Vector3> list = new List<Vector3>();
        for (int i = 0; i < parentGameObject.transform.childCount; i++)
        {
            GameObject gameObject = parentGameObject.transform.GetChild(i).gameObject;
            // activeSelf checks each slot's own flag, and positions come back in child order.
            if (gameObject.activeSelf)
            {
                list.Add(gameObject.transform.position);
            }
        }
        return list;
    }

    private void Awake()
    {
        DisableItems(_characterTokens);
        DisableItems(_itemTokens);
    }
}
