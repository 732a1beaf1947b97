/*
 * Animates a star progress bar for the current level session. UpdateBarFillDynamic raises a target
 * point total. Update then moves the shown points toward it at a speed that accelerates from
 * _startSpeed to _endSpeed, and turns those points into a fill amount within the current boundary
 * and into a star count that includes the ToC bonus stars. Each rise in that count fires the
 * label, animation trigger and sound once. UpdateBarFromSessionData instead draws the stored
 * session values directly and sets a flag that makes Update return early.
 */
using EvtaTix.Enumerations;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Pantheon
{
	public sealed class StarBar : MonoBehaviour
	{
		[SerializeField]
		private Image _progressBar;

		[SerializeField]
		private Text _levelText;

		[SerializeField]
		private GameObject _maxStarsObtainedNotification;

		[SerializeField]
		private GameObject _starImageCollected;

		[SerializeField]
		private GameObject _starImageNotCollected;

		[SerializeField]
		private GameObject _starLevelUpAnimation;

		[SerializeField]
		private Animator _starBarAnimator;

		// The motion speed of the points along the star bar will be a value interpolated between the two values.
		[SerializeField]
		private float _endSpeed;
		[SerializeField]
		private float _startSpeed;
		// The acceleration at which the speed is interpolated with.
		[SerializeField]
		private float _accleration;
		// The speed of the points.
		private float _speed;

		private float _targetBarPoints = 0f;
		private float _barPoints = 0f;
		private bool _moving = false;
		private int _previousLevel = 0;
		private bool _updatingFromSessionData = false;
		int _tocBonusStars = 0;

		/// <summary>
		/// Without a GameManager a new LevelSessionData is built on every access, so nothing
		/// written to it is kept between reads.
		/// </summary>
		private LevelSessionData SessionData => GameManager.Exists ? GameManager.Instance.LevelSessionData : new LevelSessionData();

		private void Awake()
		{
			if (_progressBar != null)
			{
				_progressBar.fillAmount = 0;
			}

			Events.Instance.AddListener<PreLevelBonusShownEvent>(OnPreLevelBonusShown);

			// Bonus stars are computed here only when the session already has progress; otherwise
			// they stay zero until the pre-level bonus event arrives.
			if (SessionData.CurrentPoints > 0 || SessionData.CurrentXP > 0)
			{
				_tocBonusStars = SessionData.CalculateToCBonusStars();
			}
		}

		private void OnPreLevelBonusShown(PreLevelBonusShownEvent ev)
		{
			if (LevelEditorManager.IsEditMode)
			{
				return;
			}
			_tocBonusStars = SessionData.CalculateToCBonusStars();
		}

		public void ResetBar()
		{
			_targetBarPoints = 0f;
			_barPoints = 0f;

			if (_progressBar != null)
			{
				_progressBar.fillAmount = 0;
			}
			_levelText.text = 0.ToString();
			_starImageNotCollected.SetActive(true);
			_starImageCollected.SetActive(false);
			_maxStarsObtainedNotification.SetActive(false);
			_previousLevel = 0;
			_tocBonusStars = 0;
		}

		public void UpdateBarFillDynamic(float amountGained)
		{
			// Once the shown points sit exactly on the level maximum, further gains are dropped
			// rather than added to the target.
			if(_barPoints == SessionData.MaxPointsForLevel)
			{
				return;
			}

			_targetBarPoints += amountGained;
		}

		private void Update()
		{
			if (_updatingFromSessionData || !GameManager.Exists)
			{
				return;
			}

			// Speed is reset whenever the bar has caught up, so each new gain starts slow and
			// accelerates again.
			_moving = (_barPoints < _targetBarPoints);
			if (!_moving)
			{
				_speed = _startSpeed;
			}

			if (_barPoints == SessionData.MaxPointsForLevel && _progressBar != null)
			{
				_progressBar.fillAmount = 1;
			}
			else if (_barPoints < _targetBarPoints)
			{
				// Example: with _startSpeed 10, _endSpeed 50, _accleration 20 and a 0.5 s frame,
				// speed goes from 10 to 20 and the bar advances 10 points; the clamp keeps the
				// speed within the two bounds.
				float targetSpeed = Mathf.Clamp(_speed + _accleration * Time.deltaTime, _startSpeed, _endSpeed);
				
				_speed = targetSpeed;
				_barPoints += Time.deltaTime * _speed;
			}

			LevelSessionData.Boundary boundary = SessionData.CalcBoundaryForPoints(_barPoints);
			if (_progressBar != null && boundary != null)
			{
				_progressBar.fillAmount = SessionData.CalculateNormalizedPointValue(_barPoints, boundary.End, boundary.Start);
			}

			// Level is the star count for the shown points plus bonus stars; comparing against
			// _previousLevel fires the label, animation and sound once per new star, and never on
			// a decrease.
			int level = SessionData.CalcXPForPoints(_barPoints) + _tocBonusStars;
			if (level > _previousLevel)
			{
				_previousLevel = level;
				_levelText.text = level.ToString();

				_starBarAnimator.SetTrigger("playXpAnim");
				AudioManager.Instance.PlaySound(AudioIdentifier.XP_STAR_EARN, 0, false, false, 0, 0, 0, 0, 0);
			}

			if(_starImageCollected != null)
			{
				_starImageCollected.SetActive(level > 0);
			}

			if (_starImageNotCollected != null)
			{
				_starImageNotCollected.SetActive(level == 0);
			}

			if (_maxStarsObtainedNotification != null)
			{
				// The max notification shows only when the count equals the cap plus bonus stars
				// exactly.
				_maxStarsObtainedNotification.SetActive(level == SessionData.XPCap + _tocBonusStars);
			}
		}

		public void UpdateBarFromSessionData()
		{
			if (GameManager.Exists == false)
				return;

			// Set before drawing so Update stops overwriting these values; no method of this class
			// clears it again.
			_updatingFromSessionData = true;

			// The bonus on both sides cancels out, so this holds exactly when CurrentXP equals
			// XPCap.
			bool atMaxXP = SessionData.CurrentXP + _tocBonusStars == SessionData.XPCap + _tocBonusStars;
			if (atMaxXP)
			{
				if (_progressBar != null)
				{
					_progressBar.fillAmount = 1;
				}
				_levelText.text = (SessionData.XPCap + _tocBonusStars).ToString();
			}
			else
			{
				LevelSessionData.Boundary boundary = SessionData.CalcBoundaryForPoints(SessionData.CurrentPoints);
				if (_progressBar != null)
				{
					_progressBar.fillAmount = SessionData.CalculateNormalizedPointValue(SessionData.CurrentPoints, (int)boundary.End, (int)boundary.Start);
				}
				_levelText.text = (SessionData.CurrentXP + _tocBonusStars).ToString();
			}

			if (_starImageCollected != null)
			{
				_starImageCollected.SetActive(SessionData.CurrentXP + _tocBonusStars > 0);
			}

			if (_starImageNotCollected != null)
			{
				_starImageNotCollected.SetActive(SessionData.CurrentXP + _tocBonusStars < 1);
			}
		}

		private void OnDestroy()
		{
			// Unregisters the handler added in Awake, so the event system keeps no reference to a
			// destroyed bar.
			Events.Instance.RemoveListener<PreLevelBonusShownEvent>(OnPreLevelBonusShown);
		}
	}
}
