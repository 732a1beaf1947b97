/*
 * Plays a two-phase banner animation. Show cross-fades instantly to MoveOut, waits 2.5 seconds,
 * cross-fades to MoveIn and waits again; _showing makes Show ignore calls for the whole five
 * seconds.
 */
using UnityEngine;

/// <summary>
/// Moves remaining controller.
/// </summary>
public sealed class MovesRemainingController : MonoBehaviour
{
	[SerializeField]
	Animator _animator = default;

	const float WAIT_TIME = 2.5f;
    const string SHOW_ANIM = "MoveOut";
    const string HIDE_ANIM = "MoveIn";

	bool _showing;

	void Awake()
	{

	}

	public void Show()
	{
		if (!_showing)
		{
			StartCoroutine(ShowCoroutine());
		}
	}

	System.Collections.IEnumerator ShowCoroutine()
	{
		_showing = true;

		_animator.CrossFade(SHOW_ANIM, 0f);

		yield return new WaitForSeconds(WAIT_TIME);

		_animator.CrossFade(HIDE_ANIM, 0f);

		yield return new WaitForSeconds(WAIT_TIME);

		_showing = false;
	}
}
