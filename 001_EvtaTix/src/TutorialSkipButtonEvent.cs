using UnityEngine;

/// <summary>
/// Used to tell the tutorial skip button to turn on or off.
/// </summary>
public class TutorialSkipButtonEnableEvent : GameEvent {

  bool _enable;

  /// <summary>
  /// Creates a TutorialSkipButtonEnableEvent with the given enabled state.
  /// </summary>
  /// <param name="enable">True enables the tutorial skip button, false disables it.</param>
  public TutorialSkipButtonEnableEvent(bool enable) {
    _enable = enable;
  }

  /// <summary>
  /// True to enable the tutorial skip button, false to disable it.
  /// </summary>
  public bool Enable {
    get { return _enable; }
  }
}

/// <summary>
/// The tutorial skip button.  Handles enabling/disabling the button object.
/// Enables and displays the skip button the first time it gets a command, disables it on last.
/// Needs to support nesting.
/// </summary>
public class TutorialSkipButton : MonoBehaviour {
  [SerializeField] GameObject _buttonRoot;
  /// <summary>
  /// Counts outstanding enable requests so nested tutorials keep the button shown until the last
  /// one disables it.
  /// </summary>
  int _skipButtonCounter;


  void Awake() {
    Events.Instance.AddListener<TutorialSkipButtonEnableEvent>(OnTutorialSkipButtonEnableEvent);
  }

  void OnDestroy() {
    Events.Instance.RemoveListener<TutorialSkipButtonEnableEvent>(OnTutorialSkipButtonEnableEvent);
  }

  void OnTutorialSkipButtonEnableEvent(TutorialSkipButtonEnableEvent msg) {
    if (msg.Enable) {
      { _skipButtonCounter++; }
      // Every enable increments the count, but the object is only activated when not already
      // visible.
      if (!_buttonRoot.activeInHierarchy) {
        _buttonRoot.SetActive(true);
      }
    }
    else {
      { _skipButtonCounter--; }
      // Hidden only when the count returns to exactly zero: two enables and one disable leave it
      // showing.
      if (_skipButtonCounter == 0) {
        _buttonRoot.SetActive(false);
      }
      // An extra disable leaves the count negative, so the next enable only brings it back to
      // zero.
      if (_skipButtonCounter < 0) {
        EvtaTix.Utilities.DebugLog.LogError("ERROR: The skip button counter went negative.");
      }
    }
  }
}
