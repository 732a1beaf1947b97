/*
 * A win celebration that clears the celebration text and fires the power animator trigger. When
 * OnAnimationEnd is called, it runs the stored callback and then Death.
 */
using UnityEngine;

public class WinCelebrationPowerAnimation : CharacterPowerAnimation
{
	private System.Action _onComplete = null;

	public override void TriggerWinSequence(System.Action endFunc = null)
	{
		_onComplete = endFunc;
		WinRoutine();
	}



	/// <summary>
	/// Overridden so the celebration spawns no character.
	/// </summary>
	protected override void SpawnCharacter()
	{
		return;
	}



	private void WinRoutine()
	{
		SingletonGameObject<CelebrationTextSystem>.Instance.CleanUp();
      _powerAnimator.SetTrigger(_pfxAnimTrigger);
	}



	/// <summary>
	/// Runs the callback before Death.
	/// </summary>
	public void OnAnimationEnd()
	{
		if(_onComplete != null)
		{
			_onComplete();
		}

		Death();
	}

}
