/// <summary>
/// When a social panel tab is selected and the active widget is the quest panel, moves
/// QUEST_1_BUILDABLE_STATUE to the top of its list.
/// </summary>
public class IntroSocialPanelQuestTab : IntroSocialPanelTab<HUDIndicatorController> {
   protected override void OnSocialPanelTabSelected() {
      QuestPanelWidget widget = SingletonGameObject<SocialPanelController>.Instance.GetActiveWidgetController() as QuestPanelWidget;
      if (widget != null) {
         widget.SortQuestToTop("QUEST_1_BUILDABLE_STATUE");
      }
   }
}
