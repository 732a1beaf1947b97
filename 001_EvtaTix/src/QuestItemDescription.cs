/// <summary>
/// Data for one row of the quest list: the quest, with its localized title and description.
/// </summary>
public class QuestItemDescription
{
    public QuestItemDescription(CurrentQuest quest)
    {
        Quest = quest;
        Title = quest.QuestId;
    }

    public CurrentQuest Quest { get; private set; }

    public string Title;

    public string Description;
}
