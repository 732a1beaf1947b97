using UnityEngine;

/// <summary>
/// The lives panel that the failed-level top bar holds.
/// </summary>
public class MapLivesPanel : MonoBehaviour
{
}
