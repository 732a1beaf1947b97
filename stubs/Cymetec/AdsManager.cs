// Stand-in for the Cymetec ads manager (Cymetec), an ad network that is not rebuilt: no ad is ever filled,
// so every load answers its load-failed event and every show its show-failed event.
using System;

namespace Cymetec
{
    public class AdsManager
    {
        private const string NoFill = "no fill";

        public event Action OnInterstitialLoaded;
        public event Action<string> OnInterstitialLoadFailed;
        public event Action OnInterstitialShown;
        public event Action<string> OnInterstitialShowFailed;
        public event Action OnInterstitialFinished;

        public event Action OnIncentivizedLoaded;
        public event Action<string> OnIncentivizedLoadFailed;
        public event Action OnIncentivizedShown;
        public event Action<string> OnIncentivizedShowFailed;
        public event Action OnIncentivizedFinished;

        public event Action OnOfferWallLoaded;
        public event Action<string> OnOfferWallLoadFailed;
        public event Action OnOfferWallShown;
        public event Action<string> OnOfferWallShowFailed;
        public event Action OnOfferWallFinished;

        public void Init()
        {
            CymetecPlatform.Log("ads initialised");
        }

        public void SetUserId(string userId)
        {
        }

        public void LoadInterstitial()
        {
            Raise(OnInterstitialLoadFailed);
        }

        public void ShowInterstitial()
        {
            Raise(OnInterstitialShowFailed);
        }

        public void LoadIncentivized(string zoneId)
        {
            Raise(OnIncentivizedLoadFailed);
        }

        public void ShowIncentivized(string zoneId)
        {
            Raise(OnIncentivizedShowFailed);
        }

        public void LoadOfferWall()
        {
            Raise(OnOfferWallLoadFailed);
        }

        public void ShowOfferWall()
        {
            Raise(OnOfferWallShowFailed);
        }

        private static void Raise(Action<string> failed)
        {
            if (failed != null)
            {
                failed(NoFill);
            }
        }
    }
}
