using UnityEngine;

/// <summary>
/// The scrim behind a board celebration (LevelCompleteController): shown while it starts, hidden
/// once it plays.
/// </summary>
public class BoosterScrims : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
