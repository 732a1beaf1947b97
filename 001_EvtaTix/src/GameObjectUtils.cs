using UnityEngine;

/// <summary>
/// Helpers over GameObject hierarchies.
/// </summary>
public static class GameObjectUtils
{
    /// <summary>
    /// Puts the object and all its children on the named layer.
    /// </summary>
    public static void SetGameObjectLayerRecursively(this GameObject gameObject, string layerName)
    {
        SetGameObjectLayerRecursively(gameObject, LayerMask.NameToLayer(layerName));
    }

    public static void SetGameObjectLayerRecursively(GameObject gameObject, int layer)
    {
        if (gameObject == null)
        {
            return;
        }

        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
        {
            child.gameObject.layer = layer;
        }
    }
}
