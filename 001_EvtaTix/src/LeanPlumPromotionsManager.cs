using LeanplumSDK;

/// <summary>
/// The promotions that live operations switch on through Leanplum: Register defines their variable,
/// whose value arrives when Leanplum starts.
/// </summary>
public class LeanPlumPromotionsManager : SingletonGameObject<LeanPlumPromotionsManager>
{
    private Var<string> _promotions;

    public void Register()
    {
        _promotions = Var.Define("Promotions", string.Empty);
    }
}
