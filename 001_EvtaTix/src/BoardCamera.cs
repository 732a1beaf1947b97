using System.Collections;
using UnityEngine;

/// <summary>
/// The camera over the board. A camera shake moves it; once the shake fades it is put back where
/// it stood.
/// </summary>
public class BoardCamera : SingletonGameObject<BoardCamera>
{
    private Vector3 _restPosition;

    private void Awake()
    {
        _restPosition = transform.localPosition;
    }

    public void CorrectShake(float fadeOut)
    {
        StartCoroutine(ReturnToRest(fadeOut));
    }

    private IEnumerator ReturnToRest(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = _restPosition;
    }
}
