using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

/// <summary>
/// One row of the quest list: the quest's title, description and progress. Tapping it hands it to
/// the quest panel, which claims a finished quest (PlayClaimAnimation) or shows where the quest is.
/// </summary>
public class QuestItemComponent : ListViewItem
{
    private const float ClaimAnimationDuration = 0.5f;

    [SerializeField] private Text _title;
    [SerializeField] private Text _description;
    [SerializeField] private Slider _progress;
    [SerializeField] private GameObject _claimable;
    [SerializeField] private Button _button;

    public CurrentQuest QuestData { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        _button.onClick.AddListener(OnClicked);
    }

    public void SetData(QuestItemDescription item)
    {
        QuestData = item.Quest;
        _title.text = item.Title;
        _description.text = item.Description;
        _progress.value = (float)item.Quest.Progess;
        _claimable.SetActive(item.Quest.CanBeClaimed);
    }

    private void OnClicked()
    {
        QuestPanelWidget panel = GetComponentInParent<QuestPanelWidget>();
        if (panel != null)
        {
            panel.OnQuestListItemClicked(this);
        }
    }

    public void PlayClaimAnimation(Action<string> onComplete)
    {
        StartCoroutine(ClaimAnimation(onComplete));
    }

    private IEnumerator ClaimAnimation(Action<string> onComplete)
    {
        _claimable.SetActive(false);
        yield return new WaitForSeconds(ClaimAnimationDuration);
        if (onComplete != null)
        {
            onComplete(QuestData.QuestId);
        }
    }
}
