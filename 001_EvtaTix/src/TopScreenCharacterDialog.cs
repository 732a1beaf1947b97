using UnityEngine;

/// <summary>
/// The character's speech bubble over the board's top screen; hidden until a sequence shows it.
/// </summary>
public class TopScreenCharacterDialog : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
    }
}
