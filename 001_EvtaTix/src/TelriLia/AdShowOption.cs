/*
 * Decides whether a banner, interstitial, rewarded or offerwall ad may be shown at a named
 * placement, using settings held by the AdVariableManager singleton. Each public availability
 * method runs a toggle check and then a cap check, joined by &&. Both checks read a global key and
 * a per-placement key, which is the key prefix with the placement name appended. A key absent from
 * the original state never blocks. When a check refuses, it sends exactly one failure event
 * through AdEventComposer naming the key that blocked, and the global key wins over the placement
 * key.
 */
using UnityEngine;

namespace TelriLia
{
    public class AdShowOption
    {

        /// <summary>
        /// Not assigned anywhere in this class, so it keeps the int default of 0. The cap checks
        /// write it as the starting current count for a cap key that has an original limit but no
        /// current value yet.
        /// </summary>
        private int _zeroAdsDisplayed; //origin value to show all ads counter
        public AdShowOption()
        {                 
        }

        /// <summary>
        /// Short-circuit &amp;&amp; means a disabled toggle returns false before CheckBannerCap
        /// runs. So at most one failure event is sent per call, and the cap counters are not seeded
        /// when the toggle refuses.
        /// </summary>
        public bool IsBannerPlacementAvailable(string placementName)
        {
            return CheckBannerToggle(placementName) && CheckBannerCap(placementName);
        }
        /// <summary>
        /// Same toggle-then-cap order as the banner check, applied to the interstitial keys.
        /// </summary>
        public bool IsIntersititalPlacementAvailable(string placementName)
        {
            return CheckInterstitialToggle(placementName) && CheckInterstitialCap(placementName);
        }
        public bool IsRewardedPlacementAvailable(string placementName)
        {
            return CheckRewardedToggle(placementName) && CheckRewardedCap(placementName);
        }
        public bool IsOfferwallPlacementAvailable(string placementName)
        {
            return CheckOfferwallToggle(placementName) && CheckOfferwallCap(placementName);
        }

        /// <summary>
        /// Returns false if either the global banner toggle or this placement's toggle is stored as
        /// false in the original state. A key that is missing, or whose value is not a bool, counts
        /// as enabled. Example: global true and placement false gives false, with one event naming
        /// the placement key.
        /// </summary>
        protected bool CheckBannerToggle(string placementName)
        {
            bool isBannerToggled = true;
            bool placementIdToggled = true; 
            
            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_BANNER_TOGGLE))
            {
                // The as-conversion gives null instead of throwing when the stored value is not a
                // bool, and the ?? below turns that null into true.
                var origBannerToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_BANNER_TOGGLE)
                                                as object as bool?;
                isBannerToggled = origBannerToggleState ?? true;
            }
            
            // The placement key is the prefix with the placement name appended, so each placement
            // name has its own toggle. A null name appends nothing, so the bare prefix is read.
            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_BANNER_TOGGLE_PLACEMENT + placementName))
            {
                var origPlacementIdToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_BANNER_TOGGLE_PLACEMENT + placementName)
                                                as object as bool?;
                placementIdToggled = origPlacementIdToggleState ?? true;
            }

            // Only one event is sent even when both toggles are off; the global key is reported
            // because it blocks every placement.
            if (!isBannerToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.BANNER, AdVariablePrefix.ADS_BANNER_TOGGLE);
            }
            else if (!placementIdToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.BANNER, AdVariablePrefix.ADS_BANNER_TOGGLE_PLACEMENT + placementName);
            }

            // Both must hold. For example, global true with the placement key missing gives true,
            // and no event is sent.
            return isBannerToggled && placementIdToggled;
        }

        /// <summary>
        /// Works like CheckBannerToggle over the interstitial keys, except for how the placement
        /// value is read below.
        /// </summary>
        protected bool CheckInterstitialToggle(string placementName)
        {
            bool isInterstitialToggled = true;
            bool placementIdToggled = true;

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE))
            {
                var origInterstitialToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE)
                                                as object as bool?;
                isInterstitialToggled = origInterstitialToggleState ?? true;
            }

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE_PLACEMENT + placementName))
            {
                // Unlike the other toggle reads, this one uses a direct cast and has no fallback
                // to true, so the stored value must cast to bool.
                placementIdToggled = (bool)AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE_PLACEMENT + placementName);
            }

            if (!isInterstitialToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.INTERSTITIAL, AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE);
            }
            else if (!placementIdToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.INTERSTITIAL, AdVariablePrefix.ADS_INTERSTITIAL_TOGGLE_PLACEMENT + placementName);
            }

            return isInterstitialToggled && placementIdToggled ;
        }

        /// <summary>
        /// Same logic as CheckBannerToggle over the rewarded keys; a missing or non-bool value
        /// counts as enabled.
        /// </summary>
        protected bool CheckRewardedToggle(string placementName)
        {
            bool isRewardedToggled = true;
            bool placementIdToggled = true;

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_REWARDED_TOGGLE))
            {
                var origInterstitialToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_REWARDED_TOGGLE)
                                                as object as bool?;
                isRewardedToggled = origInterstitialToggleState ?? true;
            }

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_REWARDED_TOGGLE_PLACEMENT + placementName))
            {
                var origInterstitialToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_REWARDED_TOGGLE_PLACEMENT + placementName)
                                                as object as bool?;
                placementIdToggled = origInterstitialToggleState ?? true;
            }

            if (!isRewardedToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.REWARDED, AdVariablePrefix.ADS_REWARDED_TOGGLE);
            }
            else if (!placementIdToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.REWARDED, AdVariablePrefix.ADS_REWARDED_TOGGLE_PLACEMENT + placementName);
            }

            return isRewardedToggled && placementIdToggled;
        }

        /// <summary>
        /// Same logic as CheckBannerToggle over the offerwall keys; a missing or non-bool value
        /// counts as enabled.
        /// </summary>
        protected bool CheckOfferwallToggle(string placementName)
        {
            bool isOfferwallToggled = true;
            bool placementIdToggled = true;

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_TOGGLE))
            {
                var origOfferwallToggleState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_OFFERWALL_TOGGLE)
                                                as object as bool?;
                isOfferwallToggled = origOfferwallToggleState ?? true;
            }

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_TOGGLE_PLACEMENT + placementName))
            {
                var _originalState = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_OFFERWALL_TOGGLE_PLACEMENT + placementName)
                                                as object as bool?;
                placementIdToggled = _originalState ?? true;
            }

            if (!isOfferwallToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.OFFERWALL, AdVariablePrefix.ADS_OFFERWALL_TOGGLE);
            }
            else if (!placementIdToggled)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.OFFERWALL, AdVariablePrefix.ADS_OFFERWALL_TOGGLE_PLACEMENT + placementName);
            }

            return isOfferwallToggled && placementIdToggled;
        }

        /// <summary>
        /// Passes unless a counter has reached its limit. For the global key and then the placement
        /// key, the current count from the current state is compared with the limit from the
        /// original state. A limit that is missing or not a boxed long becomes long.MaxValue, and a
        /// negative limit never blocks. Example: a limit of 3 blocks when the count is 3 or more
        /// and passes at 2; a limit of 0 blocks at once; a limit of -1 never blocks.
        /// </summary>
        protected bool CheckBannerCap(string placementName)
        {
            bool isBannerCapPass = true;
            bool placementIdCapPass = true;

            long originalBannerCapValue;
            long placementBannerCapValue;

            // Only keys present in the original state are checked; without a limit there is
            // nothing to compare against.
            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_BANNER_CAP) == true)
            {
                // Seeds the current count with 0 the first time, so the current-state read below
                // finds a value. This check never raises the count itself.
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_BANNER_CAP) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_BANNER_CAP, _zeroAdsDisplayed);
                }

                // as long? gives null for any value that is not a boxed long, including a boxed
                // int. The ?? then uses long.MaxValue, a limit no count can reach.
                long? __origValue = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_BANNER_CAP) as object as long?;
                originalBannerCapValue = __origValue ?? long.MaxValue;
                // The >= 0 test makes a negative limit mean no limit, since any count would
                // otherwise be at least a negative number.
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_BANNER_CAP) >= originalBannerCapValue && originalBannerCapValue >= 0 )
                {
                    isBannerCapPass = false;
                }
            }

            // The placement limit is checked and seeded even when the global limit has already
            // failed, but the code below reports only one of them.
            if(AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName) == true)
            {
                if(AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName, _zeroAdsDisplayed);
                }

                long? __origValue = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName) as object as long?;
                placementBannerCapValue = __origValue ?? long.MaxValue;
                if (AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName) >= placementBannerCapValue
                    && placementBannerCapValue >= 0)
                {
                    placementIdCapPass = false;
                }
            }

			// A global cap failure is reported in preference to the placement's, so a refused call
			// sends a single event.
			if(false == isBannerCapPass)
			{
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.BANNER, AdVariablePrefix.ADS_BANNER_CAP);
            }
			else if(false == placementIdCapPass)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.BANNER, AdVariablePrefix.ADS_BANNER_CAP_PLACEMENT + placementName);
            }

            // True only when neither limit has been reached.
            return isBannerCapPass && placementIdCapPass;
        }

        /// <summary>
        /// Same cap logic as CheckBannerCap over the interstitial keys. Here the negative-limit
        /// test is nested inside the count test, which gives the same outcome.
        /// </summary>
        protected bool CheckInterstitialCap(string placementName)
        {
            bool isInterstitialCapPass = true;
            bool placementIdCapPass = true;

            long originalInterstitialCapValue;
            long placementInterstitialCapValue;

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_CAP) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_CAP) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP, _zeroAdsDisplayed);
                }
                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP) as object as long?;
                originalInterstitialCapValue = __orig ?? long.MaxValue;
                if( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP) >= originalInterstitialCapValue)
                {
                    // Nested form of the same rule: reaching a negative limit does not block.
                    if(originalInterstitialCapValue >= 0)
                    {
                        isInterstitialCapPass = false;
                    }
                   
                }
            }

            if(AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT+placementName) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT + placementName) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT + placementName, _zeroAdsDisplayed);
                }
                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT + placementName) as object as long?;
                placementInterstitialCapValue = __orig ?? long.MaxValue;
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT + placementName) >= placementInterstitialCapValue)
                {
                    if( placementInterstitialCapValue >= 0 )
                    {
                        placementIdCapPass = false;
                    }
                    
                }
            }

			if(false == isInterstitialCapPass) 
			{
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.INTERSTITIAL, AdVariablePrefix.ADS_INTERSTITIAL_CAP);
            }
			else if(false == placementIdCapPass)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.INTERSTITIAL, AdVariablePrefix.ADS_INTERSTITIAL_CAP_PLACEMENT + placementName);
            }

            return isInterstitialCapPass && placementIdCapPass;
        }

        /// <summary>
        /// Cap check for the rewarded keys, identical in structure to CheckInterstitialCap: seed
        /// with 0, compare, and treat negative or missing limits as unlimited.
        /// </summary>
        protected bool CheckRewardedCap(string placementName)
        {
            bool isRewardedCapPass = true;
            bool placementIdCapPass = true;

            long originalRewardedCapValue;
            long placementRewardedCapValue;
            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_REWARDED_CAP) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_REWARDED_CAP) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_REWARDED_CAP, _zeroAdsDisplayed);
                }
                
                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_REWARDED_CAP) as object as long?;
                originalRewardedCapValue = __orig ?? long.MaxValue;
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_REWARDED_CAP) >= originalRewardedCapValue )
                {
                    if( originalRewardedCapValue >= 0 )
                    {
                        isRewardedCapPass = false;
                    }
                   
                }
            }

            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName, _zeroAdsDisplayed);
                }

                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName) as object as long?;
                placementRewardedCapValue = __orig ?? long.MaxValue;
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName) >= placementRewardedCapValue )
                {
                    if( placementRewardedCapValue >= 0 )
                    {
                        placementIdCapPass = false;
                    }
                }
            }

			if(false == isRewardedCapPass)
			{
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.REWARDED, AdVariablePrefix.ADS_REWARDED_CAP);
            }
			else if(false == placementIdCapPass)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.REWARDED, AdVariablePrefix.ADS_REWARDED_CAP_PLACEMENT + placementName);
            }

            return isRewardedCapPass && placementIdCapPass;
        }

        /// <summary>
        /// Cap check for the offerwall keys. Example: with no global offerwall limit and a
        /// placement limit of 1, a placement whose count is 1 is refused, with one event naming the
        /// placement key.
        /// </summary>
        protected bool CheckOfferwallCap(string placementName)
        {
            bool isOfferwallCapPass = true;
            bool placementIdCapPass = true;

            long originalOfferwallCapValue;
            long placementOfferwallCapValue;
            if (AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_CAP) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_CAP) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP, _zeroAdsDisplayed);
                }

                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP) as object as long?;
                originalOfferwallCapValue = __orig ?? long.MaxValue;
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP) >= originalOfferwallCapValue )
                {
                    if ( originalOfferwallCapValue >= 0 )
                    {
                        isOfferwallCapPass = false;
                    }
                }
            }

            // The placement key is seeded and compared just like the global one above.
            if(AdVariableManager.Instance.OriginalVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName) == true)
            {
                if (AdVariableManager.Instance.CurrentVariableStateContains(AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName) == false)
                {
                    AdVariableManager.Instance.UpdateVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName, _zeroAdsDisplayed);
                }
                long? __orig = AdVariableManager.Instance.GetOriginalVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName) as object as long?;
                placementOfferwallCapValue = __orig ?? long.MaxValue;
                if ( AdVariableManager.Instance.GetCurrentVariableState(AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName) >= placementOfferwallCapValue )
                {                
                    if ( placementOfferwallCapValue >= 0 )
                    {
                        placementIdCapPass = false;
                    }
                }
            }

			if(false == isOfferwallCapPass)
			{
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.OFFERWALL, AdVariablePrefix.ADS_OFFERWALL_CAP);
            }
			else if(false == placementIdCapPass)
            {
                SendFailureEvent(AdEvent.AD_DISPLAY_FAILED, AdType.OFFERWALL, AdVariablePrefix.ADS_OFFERWALL_CAP_PLACEMENT + placementName);
            }

            return isOfferwallCapPass && placementIdCapPass;
        }


        /// <summary>
        /// Every refusal in this class goes through here, always with AD_DISPLAY_FAILED and the
        /// blocking key as the reason.
        /// </summary>
        private void SendFailureEvent(AdEvent eventName, AdType adType, string failureReason)
        {
            AdEventComposer.FabricateFailureEvent(eventName, adType, failureReason);
        }

    }

}
