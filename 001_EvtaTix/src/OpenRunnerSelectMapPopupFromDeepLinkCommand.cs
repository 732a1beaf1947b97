/// <summary>
/// A deep link's turn in the command queue: opens the runner select popup, as the map's campsite
/// does.
/// </summary>
public class OpenRunnerSelectMapPopupFromDeepLinkCommand : CommandQueue.Command
{
    public OpenRunnerSelectMapPopupFromDeepLinkCommand(int priority) : base(priority)
    {
    }

    public override void Execute()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<RunnerSelectMapPopupController>().Init();
    }
}
