/*
 * Fades the screen to opaque with zero duration, cutting straight to black.
 */
using UnityEngine;

public class CutsceneUtility : MonoBehaviour
{
	public void CutToBlack()
	{
		SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0);
	}
}
