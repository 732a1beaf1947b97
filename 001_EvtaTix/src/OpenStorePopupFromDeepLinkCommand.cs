/// <summary>
/// A deep link's turn in the command queue: opens the store, as the map's store button does.
/// </summary>
public class OpenStorePopupFromDeepLinkCommand : CommandQueue.Command
{
    public OpenStorePopupFromDeepLinkCommand(int priority) : base(priority)
    {
    }

    public override void Execute()
    {
        SingletonGameObject<UIManager>.Instance.OpenPopup<StorePopupController>().Init("menu", true);
    }
}
