/*
 * Holds, in one lazily created shared instance, a request funnel ID and a show funnel ID for each
 * of the banner, interstitial, rewarded and offerwall ad types. The class only stores these
 * strings, and each stays null until a caller assigns it.
 */
namespace TelriLia
{
    /// <summary>
    /// Request/Show Funnel ID manager.
    /// </summary>
    public class FunnelIdManager
    {
        private static FunnelIdManager _instance;

        private FunnelIdManager()
        {

        }

        public string RequestBannerFunnelId
        {
            get;
            set;
        }

        public string ShowBannerFunnelId
        {
            get;
            set;
        }

        public string RequestInterstitialFunnelId
        {
            get;
            set;
        }

        public string ShowInterstitialFunnelId
        {
            get;
            set;
        }

        public string RequestRewardedFunnelId
        {
            get;
            set;
        }

        public string ShowRewardedFunnelId
        {
            get;
            set;
        } 

        public string RequestOfferwallFunnelId
        {
            get;
            set;
        }

        public string ShowOfferwallFunnelId
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the single instance on first read. The private constructor leaves this as the
        /// only way to get one, so all callers share the same eight values.
        /// </summary>
        public static FunnelIdManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FunnelIdManager();
                }
                return _instance;
            }
        }
        
    }

}
