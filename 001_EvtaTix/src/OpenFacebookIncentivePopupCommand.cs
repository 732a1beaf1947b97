/// <summary>
/// Opens the Facebook incentive popup when the command queue gets to it (once per region, see
/// MapController.ShowFacebookIncentiveIfAvailable).
/// </summary>
public class OpenFacebookIncentivePopupCommand : CommandQueue.Command
{
    public OpenFacebookIncentivePopupCommand(int priority) : base(priority)
    {
    }

    public override void Execute()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<FacebookIncentivePopupController>().Init();
    }
}
