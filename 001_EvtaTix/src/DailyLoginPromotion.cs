/// <summary>
/// Decides whether the daily spin promotion shows and opens its popup. InitPromo clears both flags,
/// stays inactive until the player has made progress, applies a forced state, and otherwise
/// activates only when the next daily spin is free.
/// </summary>
public class DailyLoginPromotion : Promotion
{
	public void OnDailySpinHUDPressed()
	{
		SingletonGameObject<GameManager>.Instance.Commands.AddCommand(new OpenDailyLoginPopupCommand(CommandQueue.CommandPriority.OPEN_POPUP), true);
	}

	public override void InitPromo(bool force = false, bool active = false)
	{
		HasTimer = false;
		PromoActive = false;

		if (!SingletonGameObject<PlayerPersistenceManager>.Instance.HasPlayerMadeAnyProgress())
		{
			return;
		}

		// if we're forcing the event
		if (force)
		{
			PromoActive = active;
			return;
		}

		if(SingletonGameObject<GameManager>.Instance.DailySpinManager.GetNextAvailableDailySpinType() == DailySpinType.FREE_SPIN)
		{
			PromoActive = true;
		}
		else
		{
			PromoActive = false;
		}
	}
}
