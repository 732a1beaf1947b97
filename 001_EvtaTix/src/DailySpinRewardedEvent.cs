/*
 * Event raised after a reported daily spin, carrying the applied reward bundle.
 */
using EvtaTix.Store;

public class DailySpinRewardedEvent : GameEvent
{
    public BundleInfo AppliedBundle;
    
    public DailySpinRewardedEvent(BundleInfo appliedBundle)
    {
        AppliedBundle = appliedBundle;
    }
}
