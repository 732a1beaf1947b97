using Slate;
using UnityEngine;

/// <summary>
/// Start cutscene
/// </summary>
public class StartCutscene : MonoBehaviour
{
    public Cutscene _cutscenePrefab;

    // Use this for initialization
    void Start()
    {
        if (_cutscenePrefab == null)
        {
            return;
        }

        // A new instance is made from the prefab, so the prefab asset itself is never played.
        var instantiated = Instantiate(_cutscenePrefab);
        instantiated.Play();
    }
}
