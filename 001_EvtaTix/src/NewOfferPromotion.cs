/// <summary>
/// Promotion whose InitPromo override is empty and does not call the base implementation.
/// </summary>
public class NewOfferPromotion : Promotion
{
	public override void InitPromo(bool force = false, bool active = false)
	{
	}
}
