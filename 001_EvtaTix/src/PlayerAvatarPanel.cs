/*
 * Shows the player's level on the avatar panel, and moves, resizes, shows or hides the panel in
 * response to PlayerAvatarPanelEvent. Listeners are added in OnEnable and removed in OnDisable, so
 * a disabled panel ignores both events. Start records the panel's starting position and size,
 * which MoveUp tweens back to, while MoveDown tweens to the event's targets. Visibility changes
 * only the canvas group's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAvatarPanel : MonoBehaviour
{
	[SerializeField] private Text _levelText = null;
	[SerializeField] private CanvasGroup _canvasGroup = null;

	[SerializeField] private int _levelTextMaxLength = 4;

	[SerializeField] private float _moveUpTransitionDuration = 0.25f;

	private Vector3 _startPosition = Vector3.zero;
	private Vector2 _startSize = Vector2.zero;

	private void HandlePlayerLevelDataChangedEvent(PlayerLevelDataChangedEvent e)
	{
		SetLevel(e.Level);
	}

	private void Show(bool show)
	{
		if (_canvasGroup != null)
		{
			_canvasGroup.alpha = show ? 1.0f : 0.0f;
		}
	}

	/// <summary>
	/// The flags are checked in pairs: Show wins over Hide and MoveDown over MoveUp when both are
	/// set. One visibility flag and one move flag combine, so Show|MoveUp (9) shows the panel and
	/// moves it back.
	/// </summary>
	private void HandlePlayerAvatarPanelEvent(PlayerAvatarPanelEvent e)
	{
		// show
		if ((e.Type & PlayerAvatarPanelEvent.EventType.Show) != 0)
		{
			Show(true);
		}
		// hide
		else if ((e.Type & PlayerAvatarPanelEvent.EventType.Hide) != 0)
		{
			Show(false);
		}

		// move down
		if ((e.Type & PlayerAvatarPanelEvent.EventType.MoveDown) != 0)
		{
			// A zero duration still goes through LeanTween, applying the target without a visible
			// transition.
			float transitionDuration = e.DoTransition ? _moveUpTransitionDuration : 0.0f;

			RectTransform rect = GetComponent<RectTransform>();
			if (rect != null)
			{
				// Size is tweened only when the panel has a RectTransform; position is tweened
				// either way.
				LeanTween.size(rect, e.TargetSize, transitionDuration);
			}

			LeanTween.move(gameObject, e.TargetPosition, transitionDuration);
		}
		// move up
		else if ((e.Type & PlayerAvatarPanelEvent.EventType.MoveUp) != 0)
		{
			float transitionDuration = e.DoTransition ? _moveUpTransitionDuration : 0.0f;

			RectTransform rect = GetComponent<RectTransform>();
			if (rect != null)
			{
				LeanTween.size(rect, _startSize, transitionDuration);
			}

			LeanTween.move(gameObject, _startPosition, transitionDuration);
		}
	}

	private void SetLevel(int level)
	{
		if(_levelText != null)
		{
			string levelString = level.ToString();
			// Keeps the leading characters: with a max length of 4, level 12345 shows as "1234".
			_levelText.text = levelString.Substring(0, Mathf.Min(levelString.Length, _levelTextMaxLength));
		}
	}

	private void OnEnable()
	{
		Events.Instance.AddListener<PlayerAvatarPanelEvent>(HandlePlayerAvatarPanelEvent);
		Events.Instance.AddListener<PlayerLevelDataChangedEvent>(HandlePlayerLevelDataChangedEvent);
	}

	private void OnDisable()
	{
		Events.Instance.RemoveListener<PlayerAvatarPanelEvent>(HandlePlayerAvatarPanelEvent);
		Events.Instance.RemoveListener<PlayerLevelDataChangedEvent>(HandlePlayerLevelDataChangedEvent);
	}

	private void Start()
	{
		// Captured once in Start, so MoveUp always returns to the layout the panel first had, not
		// to any later position.
		_startPosition = transform.position;
		RectTransform rect = GetComponent<RectTransform>();
		if (rect != null)
		{
			_startSize = rect.sizeDelta;
		}

		SetLevel(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerLevelData.Level);
	}
}
