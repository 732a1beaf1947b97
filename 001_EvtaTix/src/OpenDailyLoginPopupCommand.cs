/// <summary>
/// Opens the daily login popup on the next daily spin, when the command queue gets to it.
/// </summary>
public class OpenDailyLoginPopupCommand : CommandQueue.Command
{
	public OpenDailyLoginPopupCommand(int priority) : base(priority)
	{
	}

	public override void Execute()
	{
		SingletonGameObject<UIManager>.Instance.OpenPopup<DailyLoginPopupController>()
			.Init(SingletonGameObject<GameManager>.Instance.DailySpinManager.GetNextAvailableDailySpinType());
	}
}
