/// <summary>
/// Social panel tab intro whose tab-selected hook does nothing extra.
/// </summary>
public class IntroSocialPanelGenericTab : IntroSocialPanelTab<HUDIndicatorController> {
   protected override void OnSocialPanelTabSelected() { }
}
