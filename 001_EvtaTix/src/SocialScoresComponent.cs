/*
 * Drives a scoreboard that shows the player closing in on, and then passing, a series of score
 * targets. Init builds the targets from the landmarks plus either leaderboard friends or one fixed
 * placeholder, sorted high to low, so the lowest target is taken first from the list's end. Each
 * score update either plays a moving animation or, once the score exceeds the current target,
 * hands off to the next target. That hand-off runs through animator states whose start and end are
 * awaited through animator events. The _isPassing flag shuts out score updates while a hand-off
 * runs, and Reset removes the listener that Init adds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UIWidgets;

public class SocialScoresComponent : MonoBehaviour {
	[SerializeField]
	private BalloonScoreMarker _playerMarker;
	[SerializeField]
	private BalloonScoreMarker _friendMarker;
	[SerializeField]
	private List<ScoreMarker> _landmarks;

	[SerializeField]
	private Animator _animator;
	[SerializeField]
	private Progressbar _scorebar;
	
	/// <summary>
	/// This is the score gain within one update above which the fast moving state plays instead of
	/// the normal one.
	/// </summary>
	[SerializeField]
	private int _fastMovingThreshold;
	

	private bool _isAnonymous;
	/// <summary>
	/// Set from the start of a pass until the next target is shown; score updates are dropped
	/// meanwhile.
	/// </summary>
	private bool _isPassing;
	private BoardSessionManager _currentSession;
	private List<SocialScoreData> _opponentsScoreData;
	/// <summary>
	/// This is the target currently shown; it is null before the first target appears and after the
	/// last one is passed.
	/// </summary>
	private SocialScoreData _nextOpponent;
	/// <summary>
	/// The last score seen, used for per-update gains and for skipping targets that are already
	/// beaten.
	/// </summary>
	private int _previousScore;


	public void Init(BoardSessionManager boardSession) {
		_currentSession = boardSession;
		_opponentsScoreData = new List<SocialScoreData>();
		_isPassing = false;
		_nextOpponent = null;

		_scorebar.Speed = 0f;
		_scorebar.Animate();

		_previousScore = 0;

		// Any of these conditions makes the board anonymous: a placeholder player marker and a
		// single fixed target.
		if (_currentSession.LevelEditingEnabled || !GameManager.Instance.AuthManager.IsFacebookLoggedIn || String.IsNullOrEmpty(SocialManager.Instance.FacebookId) || PlayerPersistenceManager.Instance.CurrentRegion.IsGuildEvent) {
			_isAnonymous = true;
			_playerMarker.Init(true, null, 0);
		} else {
			_isAnonymous = false;
			// The player marker is only initialised once the portrait callback fires.
			SocialManager.Instance.GetFriendTexture(SocialManager.Instance.FacebookId, (Texture2D texture) => {
				Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				_playerMarker.Init(false, sprite);
			});
		}

		// The list must be filled before RefreshBallons picks the first target, and the listener
		// is added last so no score update arrives before a target exists.
		LoadSocialData();
		RefreshBallons();

		Events.Instance.AddListener<BoardHUDUpdateEvent>(UpdateScores);
	}


	private void LoadSocialData() {
		// First load landmarks, server them as opponents
		foreach (ScoreMarker sc in _landmarks) {
			_opponentsScoreData.Add(new SocialScoreData(sc.Score, true, null, sc.MarkerObject));
		}

		// Show only 1 opponent marker if player is anonymous
		if (!_isAnonymous) {
			// Then load opponents, sorted by scores
			List<LeaderboardManager.LeaderboardElement> elements = GameManager.Instance.LeaderboardManager.Leaderboard[_currentSession.LevelId];
			foreach (LeaderboardManager.LeaderboardElement elem in elements) {
				_opponentsScoreData.Add(new SocialScoreData(elem, _friendMarker.gameObject));
			}
		} else {
			// Anonymous players get a single placeholder target worth 5000.
			_opponentsScoreData.Add(new SocialScoreData(5000, false, null, _friendMarker.gameObject));
		}

		// For example, landmarks at 2000 and 8000 plus a friend at 5000 become [8000, 5000, 2000],
		// so 2000 is met first.
		_opponentsScoreData.Sort();
	}


	private void RefreshBallons() {	// Dequeue two scores, refresh only when there's possibility of having change

		SocialScoreData currentOpponent = _nextOpponent;
		SocialScoreData nextOpponent = null;
		// The loop pops from the end and discards every target at or below the previous score. For
		// example, with a previous score of 3000 and [8000, 5000, 2000], it drops 2000, picks 5000
		// and leaves [8000]. An empty list yields null.
		do {
			int size = _opponentsScoreData.Count;
			if (size == 0) {
				nextOpponent = null;
				break;
			}

			nextOpponent = _opponentsScoreData[size-1];
			_opponentsScoreData.Remove(nextOpponent);
		} while (_previousScore >= nextOpponent.Score);	// The player must be below the potential NEXT opponent to see only the one he will encounter first

		// The previously shown target and the newly picked one decide which animation runs.
		Passing(currentOpponent, nextOpponent);
	}


	/// <summary>
	/// Unsubscribes, hides every landmark marker and the friend marker, and returns the animator to
	/// Idle.
	/// </summary>
	public void Reset() {
		Events.Instance.RemoveListener<BoardHUDUpdateEvent>(UpdateScores);
		foreach (ScoreMarker m in _landmarks) {
			m.MarkerObject.SetActive(false);
		}
		_friendMarker.gameObject.SetActive(false);

		_animator.Play(ScoreboardAnimatorState.Idle.ToString());
	}


	private void UpdateScores(BoardHUDUpdateEvent evt) {
		// Ignored updates are not stored in _previousScore, so the next gain spans them.
		if (evt.Event != BoardHUDUpdateEvent.UpdateEvent.UPDATE_SCORE || _isPassing) {
			return;
		}

		int scoreDiff = evt.Score - _previousScore;
		_previousScore = evt.Score;

		// Overtaking needs a strictly higher score, and with no target shown every update counts
		// as moving.
		if (_nextOpponent != null && evt.Score > _nextOpponent.Score) {	// Overtake
			RefreshBallons();
		} else { // Moving
			Moving(scoreDiff);
		}
	}


	/// <summary>
	/// Requires _nextOpponent to be set. Landmarks just show their own marker, while friend targets
	/// share _friendMarker, which is re-initialised with the target's picture (null if not yet
	/// loaded) and score.
	/// </summary>
	private void EnableNextOpponent() {
		_nextOpponent.MarkerObject.SetActive(true);
		if (_nextOpponent.IsLandmark) {
			return;
		}

		if (_isAnonymous) {
			_friendMarker.Init(true, null, _nextOpponent.Score);
		} else {
			_friendMarker.Init(false, _nextOpponent.PlayerPicture, _nextOpponent.Score);
		}
	}


	private void Moving(int scoreDiff) {

		// A zero or negative gain plays no animation.
		if (scoreDiff <= 0) {
			return;
		}

		// For example, with a threshold of 100, a gain of 150 plays MovingFast and a gain of 100
		// plays Moving.
		ScoreboardAnimatorState moveState = (scoreDiff > _fastMovingThreshold) ? ScoreboardAnimatorState.MovingFast : ScoreboardAnimatorState.Moving;

		GotoAnimatorState(moveState);
	}


	private void Passing(SocialScoreData current, SocialScoreData next) {

		// This should not run
		if (current == null && next == null) {
			return;
		}

		// This is the first target: there is no pass, only TargetIn, and the marker is enabled
		// when that state starts.
		if (current == null && next != null) {
			_nextOpponent = next;
			Action animCallback = () => {
				EnableNextOpponent();
			};
			GotoAnimatorState(ScoreboardAnimatorState.TargetIn, null, animCallback);
		}

		else if (current != null && next == null) {
			// The last target is passed: after the pass state exits, its marker is hidden, no
			// target remains and updates are accepted again.
			_isPassing = true;
			ScoreboardAnimatorState currentPassState = (current.IsLandmark) ? ScoreboardAnimatorState.PassingLandmark : ScoreboardAnimatorState.PassingFriend;

			GotoAnimatorState(currentPassState, () => {
				current.MarkerObject.SetActive(false);
				_nextOpponent = null;
				_isPassing = false;
			});
		}

		else if (current != null && next != null) {
			// The hand-off is chained: the pass state exits, the old marker hides, TargetIn plays,
			// and the new target is enabled and updates unblocked when TargetIn starts.
			_isPassing = true;
			ScoreboardAnimatorState currentPassState = (current.IsLandmark) ? ScoreboardAnimatorState.PassingLandmark : ScoreboardAnimatorState.PassingFriend;
			GotoAnimatorState(currentPassState, () => {
				current.MarkerObject.SetActive(false);
				_nextOpponent = next;

				Action animCallback = () => {
					EnableNextOpponent();
					_isPassing = false;
				};
				GotoAnimatorState(ScoreboardAnimatorState.TargetIn, null, animCallback);
			});
		}
	}


	private bool IsAnimatorInState(ScoreboardAnimatorState state) {
		if (_animator.GetCurrentAnimatorStateInfo(0).IsName(state.ToString())) {
			return true;
		}
		return false;
	}


	private void GotoAnimatorState(ScoreboardAnimatorState state, Action onStateEnds = null, Action onStateStarts = null) {
		// From Idle a trigger is used; from any other state the animator crossfades straight to
		// the state by name. Either way, enum names must match the trigger and state names.
		if (IsAnimatorInState(ScoreboardAnimatorState.Idle)) {
			_animator.SetTrigger(state.ToString());
		} else {
			_animator.CrossFade(state.ToString(), 0.2f);
		}

		if (onStateEnds != null) {
			WaitUntilStateEnds(state, onStateEnds);
		}

		if (onStateStarts != null) {
			WaitUntilStateStarts(state, onStateStarts);
		}
	}


	private void WaitUntilStateEnds(ScoreboardAnimatorState state, Action callback) {
		// This is a one-shot listener that captures itself so it can unsubscribe. It ignores
		// events from other animators, other event kinds and other states, and it stays subscribed
		// until the awaited state exits.
		Events.EventDelegate<AnimatorEvent> evtListener = null;
		evtListener = (AnimatorEvent evt) => {
			if (evt.SourceAnimator != _animator || evt.Event != AnimatorEvent.EventType.STATE_EXIT || !evt.SourceStateInfo.IsName(state.ToString())) {
				return;
			}
			Events.Instance.RemoveListener<AnimatorEvent>(evtListener);
			callback();
		};
		Events.Instance.AddListener<AnimatorEvent>(evtListener);
	}

	/// <summary>
	/// Same one-shot pattern as above, but it fires on the state's entry instead of its exit.
	/// </summary>
	private void WaitUntilStateStarts(ScoreboardAnimatorState state, Action callback) {
		Events.EventDelegate<AnimatorEvent> evtListener = null;
		evtListener = (AnimatorEvent evt) => {
			if (evt.SourceAnimator != _animator || evt.Event != AnimatorEvent.EventType.STATE_ENTER || !evt.SourceStateInfo.IsName(state.ToString())) {
				return;
			}
			Events.Instance.RemoveListener<AnimatorEvent>(evtListener);
			callback();
		};
		Events.Instance.AddListener<AnimatorEvent>(evtListener);
	}	
}
