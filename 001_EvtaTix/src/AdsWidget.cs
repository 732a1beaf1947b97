using EvtaTix.Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a rewarded video for a placement beside a popup; the popup that added it listens for
/// the ad's events and grants the reward.
/// </summary>
public class AdsWidget : WidgetController
{
	[SerializeField]
	private Button _watchButton;

	private RewardedVideoPlacement _placement;

	/// <summary>
	/// The watch button is enabled only while a video is ready for the placement.
	/// </summary>
	public AdsWidget Init(RewardedVideoPlacement placement)
	{
		_placement = placement;
		RegisterInteractableElements(_watchButton);

		if (_animator != null)
		{
			_animator.SetTrigger("EnterPortraitWithWidgets");
		}

		Init();
		EnableInteractables(true);
		return this;
	}

	public void EnableInteractables(bool enable)
	{
		SetInteractablesEnabled(enable && SingletonGameObject<GameManager>.Instance.AdsManager.IsRewardedVideoAdAvailable(_placement));
	}

	public void TransitionOut()
	{
		if (_animator != null)
		{
			_animator.SetTrigger("ExitPortraitWithWidgets");
		}
	}

	public void OnWatchButton()
	{
		SetInteractablesEnabled(false);
		SingletonGameObject<GameManager>.Instance.AdsManager.ShowRewardedVideo(_placement);
	}
}
