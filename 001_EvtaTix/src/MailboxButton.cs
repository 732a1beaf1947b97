/*
 * Button that shows a badge with the number of displayable mails. The badge refreshes on Start and
 * whenever a mail event arrives. Every click plays a tap sound.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;

public class MailboxButton : Button
{
    [SerializeField]
    public Image CountBacking;
    [SerializeField]
    public Text Count;
    [SerializeField]
    private AudioIdentifier _onClickAudioId = AudioIdentifier.TAP_BUTTON;

    protected override void Start()
    {
        base.Start();
        Events.Instance.AddListener<MailEvent>(OnMailEvent);
        SetCount(SingletonGameObject<GameManager>.Instance.MailManager.GetDisplayableMailCount());
    }

    private void OnMailEvent(MailEvent msg)
    {
        SetCount(SingletonGameObject<GameManager>.Instance.MailManager.GetDisplayableMailCount());
    }

    protected void SetCount(int count)
    {
        // Without both badge references the count is never shown.
        if (CountBacking == null 
            || Count == null)
        {
            return;
        }

        // A count of zero hides the badge and leaves the old text in place.
        if (count == 0)
        {
            CountBacking.gameObject.SetActive(false);
        }
        else
        {
            CountBacking.gameObject.SetActive(true);
            Count.text = count.ToString();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // The click sound listener is added here and removed in OnDestroy.
        onClick.AddListener(OnButtonPressed);
    }

    protected override void OnDestroy()
    {
        onClick.RemoveListener(OnButtonPressed);
        base.OnDestroy();
    }

    private void OnButtonPressed()
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(_onClickAudioId);
    }
}
