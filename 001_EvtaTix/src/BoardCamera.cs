using System.Collections;
using UnityEngine;

/// <summary>
/// The board scene's camera. A camera shake (VFXManager) moves it off its place; when the shake
/// fades out, CorrectShake brings it back to where it stood at start over the fade.
/// </summary>
public class BoardCamera : SingletonGameObject<BoardCamera>
{
    private Vector3 _restPosition;

    private void Awake()
    {
        _restPosition = transform.localPosition;
    }

    public void CorrectShake(float duration)
    {
        StartCoroutine(ReturnToRest(duration));
    }

    private IEnumerator ReturnToRest(float duration)
    {
        Vector3 fromPosition = transform.localPosition;
        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(fromPosition, _restPosition, t / duration);
            yield return null;
        }
        transform.localPosition = _restPosition;
    }
}
