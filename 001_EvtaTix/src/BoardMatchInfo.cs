using UnityEngine;

/// <summary>
/// Overrides the default behavior of the match info prefab on the board.
/// </summary>
public class BoardMatchInfo : SequenceItemPopupUI
{
	/// <summary>
	/// If true the skip button will be enabled.
	/// </summary>
	[SerializeField] private bool _enableSkipButton;

	private BoardMatchInfoController _matchInfoController;

	protected override void SetupPopupUI(GameObject popupRoot = null)
	{
		_matchInfoController = SingletonGameObject<UIManager>.Instance.OpenPopup<BoardMatchInfoController>(popupRoot);
		EnableUI(_matchInfoController);
	}

	protected override void RemovePopupUI()
	{
		DisableUI(_matchInfoController);
	}

	protected override void SetupController()
	{
		// Without the skip button a null action is passed, so only the normal completion path
		// stays.
		_matchInfoController.Setup(LocalizedTerm, StopSequenceItem, _enableSkipButton ? SkipUI : (System.Action)null);
	}

	protected override Transform GetParentForChildren()
	{
		return _matchInfoController.ParentForChildren;
	}
}
