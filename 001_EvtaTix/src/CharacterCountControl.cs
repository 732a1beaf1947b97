/*
 * Drives a character card built on ItemCountControl: it exposes the level label, the progress bar
 * and the bar's text to callers, and it switches the card between its normal and ready-to-level-up
 * looks. The nested UIEvent carries a token id, an event type and a target RectTransform.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class CharacterCountControl : ItemCountControl
{
    /// <summary>
    /// Keeps values saved under the older field name so existing scenes and prefabs keep their
    /// sprite reference after the rename.
    /// </summary>
    [FormerlySerializedAs("_normalProgressBarsprite")]
    [SerializeField]
    private Sprite _normalProgressBarSprite;
    [SerializeField]
    private Sprite _readyToLevelUpProgressBarSprite;
    [SerializeField]
    private Text _levelText;
    [SerializeField]
    private Image _progressBar;
    [SerializeField]
    private Text _progressBarText;
    [SerializeField]
    private GameObject[] _levelledUpElements;

    /// <summary>
    /// Hashing the parameter names once lets Animator calls use ints instead of hashing strings on
    /// every call.
    /// </summary>
    private readonly int LOCKED = Animator.StringToHash("Locked");
    private readonly int LEVELUP = Animator.StringToHash("LevelUp");

    [SerializeField]
    private float _transitionSpeed = 1f;

    public class UIEvent : GameEvent
    {
        public enum EventType
        {
            None,
            BringToFront,
            SendToBack,
            UpdateStats,
            UpdateLevel
        }

        public string TokenId
        {
            get;
            set;
        }

        public EventType Type
        {
            get;
            set;
        }

        public RectTransform Target
        {
            get;
            set;
        }
    }

    public Image ProgressBar
    {
        get
        {
            return _progressBar;
        }
    }

    public Text LevelText
    {
        get
        {
            return _levelText;
        }
    }

    public Text ProgressBarText
    {
        get
        {
            return _progressBarText;
        }
    }

    /// <summary>
    /// Each non-null levelled-up element is shown or hidden to match the flag, and the bar gets the
    /// ready or normal sprite. Null array entries and a missing bar are skipped rather than
    /// throwing.
    /// </summary>
    public void SetupReadytoLevelUpElements(bool isReadyToLevelUp)
    {
        foreach(var element in _levelledUpElements)
        {
            if(element != null)
            {
                element.SetActive(isReadyToLevelUp);
            }
        }

        if(_progressBar != null)
        {
            _progressBar.sprite = isReadyToLevelUp ? _readyToLevelUpProgressBarSprite : _normalProgressBarSprite;
        }
    }
}
