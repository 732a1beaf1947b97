/*
 * Loads GameManagerScene additively on Start, keeping the current scene loaded.
 */
using UnityEngine.SceneManagement;

public class FirstSceneManager : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        SceneManager.LoadSceneAsync("GameManagerScene", LoadSceneMode.Additive);
    }
}
