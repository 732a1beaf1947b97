/*
 * Draws one level's status in an event: a sprite for each status, a checkmark for completed
 * levels, and the level number.
 */
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class EventLevelStatusComponent : ComponentController
{
	[SerializeField] private Sprite _statusIncompleteSprite;
	[SerializeField] private Sprite _statusCompleteSprite;
	[SerializeField] private Sprite _statusCurrentSprite;

	[SerializeField] private Image _statusImage;
	[SerializeField] private Text _levelNumberText;
	[SerializeField] private GameObject _checkMark;
	[SerializeField] private GameObject _rewardImage;

	public void Init(EventLevelStatus status, int levelNumber, bool showRewardImage)
	{
		SetLevelStatus(status, showRewardImage);
		_levelNumberText.text = levelNumber.ToString();

		base.Init();
	}

	/// <summary>
	/// A value outside the three statuses leaves the sprite and the checkmark as they were.
	/// </summary>
	public void SetLevelStatus(EventLevelStatus status, bool showRewardImage)
	{
		switch (status)
		{
			case EventLevelStatus.Incomplete:
				_statusImage.sprite = _statusIncompleteSprite;
				_checkMark.SetActive(false);
				break;
			case EventLevelStatus.Completed:
				_statusImage.sprite = _statusCompleteSprite;
				_checkMark.SetActive(true);
				break;
			case EventLevelStatus.Current:
				_statusImage.sprite = _statusCurrentSprite;
				_checkMark.SetActive(false);
				break;
		}

		// The reward image can appear only while the checkmark is hidden, so completed levels
		// never show it; for example, a current level with showRewardImage true does show it.
		if (!_checkMark.activeSelf)
		{
			_rewardImage.SetActive(showRewardImage);
		}
		else
		{
			_rewardImage.SetActive(false);
		}
	}

	public enum EventLevelStatus
	{
		Incomplete,
		Completed,
		Current
	}
}
