// Stand-in for the Cymetec platform SDK's names of the ad networks and mediators that serve its ads
// (Cymetec): the names only, as no ad network is rebuilt (stubs/Cymetec/AdsManager.cs fills no ad).
namespace Cymetec
{
    public enum AdNetwork
    {
        none,
        mopub,
        upsight,
        tapjoy
    }

    public enum AdMediator
    {
        none,
        mopub,
        upsight
    }
}
