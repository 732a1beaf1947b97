/// <summary>
/// A deep link's turn in the command queue: opens the social panel on the link's tab.
/// </summary>
public class OpenSocialPanelFromDeepLinkCommand : CommandQueue.Command
{
    private readonly SocialPanelController.SocialPanelTabs _tab;

    public OpenSocialPanelFromDeepLinkCommand(SocialPanelController.SocialPanelTabs tab, int priority) : base(priority)
    {
        _tab = tab;
    }

    public override void Execute()
    {
        SingletonGameObject<SocialPanelController>.Instance.OpenPanel(_tab);
    }
}
