using System;
using System.Collections.Generic;
using UnityEngine;
using Cymetec;

namespace TelriLia
{
    /// <summary>
    /// Turns comma-separated ad lifecycle messages into custom analytics events, and can also build
    /// failure events directly without a message; each event carries lowercased fields plus a
    /// funnel id that links the request and show phases of one ad.
    /// </summary>
    public class AdEventComposer
    {
        /// <summary>
        /// Keys of the extras dictionary sent with every event; each key is added at most once per
        /// event, so the Add calls below cannot collide.
        /// </summary>
        private const string KEY_AD_MEDIATOR = "ad_mediator";
        private const string KEY_AD_FAILURE_REASON = "ad_failure_reason";
        private const string KEY_AD_NETWORK = "ad_network";
        private const string KEY_AD_TYPE = "ad_type";
        private const string KEY_FUNNEL_ID = "funnel_id";
        private const string KEY_AD_REWARD_ITEM = "ad_reward_item";
        private const string KEY_AD_REWARD_QUANTITY = "ad_reward_quantity";
        private const string KEY_AD_PLACEMENT = "ad_placement";

        /// <summary>
        /// Expects five fields in the order event, mediator, failure reason, network, ad type. For
        /// example, "AD_DISPLAYED,MedA,none,NetB,INTERSTITIAL" sends "ad_displayed" with placement,
        /// mediator "meda", network "netb", type "interstitial" and the show funnel id, but no
        /// failure reason.
        /// </summary>
        public static void TrackAd(string msg)
        {
            if (!String.IsNullOrEmpty(msg))
            {
                // RemoveEmptyEntries drops blank fields, so a message such as
                // "AD_CLICKED,,none,x,BANNER" yields four entries and is rejected as malformed
                // rather than shifting fields.
                string[] split = msg.Split(new Char [] {','}, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length == 5)
                {
                    // Unrecognised event or type names map to NONE instead of failing, so such a
                    // message is still sent, under the event name "none".
                    AdEvent adEvent = ToAdEvent(split[0]); 
                    string mediator = split[1].ToLowerInvariant();
                    string failureReason = split[2].ToLowerInvariant();
                    string network = split[3].ToLowerInvariant();
                    AdType adType = ToAdType(split[4]); 

                    // Must run before the extras are built, because for a banner request it
                    // creates the new funnel id that this same event then reports.
                    string funnelId = GetFunnelId(adEvent, adType);

                    Dictionary<string, object> mapExtras = new Dictionary<string, object>();
               
                    // Placement is attached only when an ad is shown; load and click events omit
                    // it.
                    if (adEvent == AdEvent.AD_DISPLAYED)
                    {
                        mapExtras.Add(KEY_AD_PLACEMENT, getPlacement(adType));
                    }

					mapExtras.Add(KEY_AD_MEDIATOR, mediator);

                    // The literal "none" marks a missing value, so the key is left out entirely
                    // rather than sent with that value.
                    if (String.Compare(failureReason, "none", true) != 0)
                    {
                        mapExtras.Add(KEY_AD_FAILURE_REASON, failureReason);
                    }

                    if (String.Compare(network, "none", true) != 0)
                    {
                        mapExtras.Add(KEY_AD_NETWORK, network);
                    }

                    mapExtras.Add(KEY_AD_TYPE, adType.ToString().ToLowerInvariant());

                    // Null when the event or type is not in any funnel phase, or when the manager
                    // has not stored an id yet.
                    if (funnelId != null)
                    {
                        mapExtras.Add(KEY_FUNNEL_ID, funnelId);
                    }

                    SendEvent(adEvent, mapExtras);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("Malformed input for tracking from Android Ads SDK. Received [" + msg + "]");
                }
            } 
            else
            {
                UnityEngine.Debug.LogWarning("Empty input for tracking from Android Ads SDK.");
            }
        }

        /// <summary>
        /// Expects six fields: event, mediator, network, ad type, reward item and quantity; unlike
        /// TrackAd, there is no failure reason field and no placement.
        /// </summary>
        public static void TrackAdReward(string msg)
        {
            if (! String.IsNullOrEmpty(msg))
            {
                string[] split = msg.Split(new Char [] {','}, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length == 6)
                {
                    AdEvent adEvent = ToAdEvent(split[0]); 
                    string mediator = split[1].ToLowerInvariant();
                    string network = split[2].ToLowerInvariant();
                    AdType adType = ToAdType(split[3]); 
                    string item = split[4].ToLowerInvariant();
                    // A quantity that is not an integer makes Convert.ToInt32 throw a
                    // FormatException, which leaves this method and sends no event.
                    int quantity = Convert.ToInt32(split[5]);

                    string funnelId = GetFunnelId(adEvent, adType);

                    Dictionary<string, object> mapExtras = new Dictionary<string, object>();

                    mapExtras.Add(KEY_AD_MEDIATOR, mediator);
                    mapExtras.Add(KEY_AD_REWARD_ITEM, item);
                    mapExtras.Add(KEY_AD_REWARD_QUANTITY, quantity);

                    if (String.Compare(network, "none", true) != 0)
                    {
                        mapExtras.Add(KEY_AD_NETWORK, network);
                    }

                    mapExtras.Add(KEY_AD_TYPE, adType.ToString().ToLowerInvariant());

                    if (funnelId != null)
                    {
                        mapExtras.Add(KEY_FUNNEL_ID, funnelId);
                    }

                    SendEvent(adEvent, mapExtras);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("Malformed input for tracking from Android Ads SDK. Received [" + msg + "]");
                }
            } 
            else
            {
                UnityEngine.Debug.LogWarning("Empty input for tracking from Android Ads SDK.");
            }
        }

        /// <summary>
        /// Builds an event from values already known in code rather than from a message, so every
        /// key is always added. The funnel id value may be null, and a BANNER AD_REQUESTED call
        /// here starts a new banner funnel just as a parsed message would.
        /// </summary>
        public static void FabricateFailureEvent(AdEvent adEvent, AdType adType, string failureReason)
        {
            Dictionary<string, object> mapExtras = new Dictionary<string, object>();

            mapExtras.Add(KEY_AD_MEDIATOR, FabricateAdMediator(adType));
            mapExtras.Add(KEY_AD_NETWORK, FabricateAdNetwork(adType));
            mapExtras.Add(KEY_AD_FAILURE_REASON, failureReason);
            mapExtras.Add(KEY_AD_PLACEMENT, getPlacement(adType));
            mapExtras.Add(KEY_AD_TYPE, adType.ToString().ToLowerInvariant());
            mapExtras.Add(KEY_FUNNEL_ID, GetFunnelId(adEvent, adType));                                   

            SendEvent(adEvent, mapExtras);
        }

        /// <summary>
        /// Fixed network for each ad type, used only for fabricated events; unknown types report
        /// "none".
        /// </summary>
        private static string FabricateAdNetwork(AdType adType)
        {
            switch (adType)
            {
            case AdType.BANNER:      return AdNetwork.mopub.ToString();
            case AdType.INTERSTITIAL:return AdNetwork.mopub.ToString();
            case AdType.REWARDED:    return AdNetwork.upsight.ToString();
            case AdType.OFFERWALL:   return AdNetwork.tapjoy.ToString();
            default:                 return AdNetwork.none.ToString();
            }
        }

        /// <summary>
        /// Unlike the network mapping, OFFERWALL has no case here, so an offerwall failure reports
        /// mediator "none" next to a named network.
        /// </summary>
        private static string FabricateAdMediator(AdType adType)
        {
            switch (adType)
            {
            case AdType.BANNER:      return AdMediator.mopub.ToString();
            case AdType.INTERSTITIAL:return AdMediator.mopub.ToString();
            case AdType.REWARDED:    return AdMediator.upsight.ToString();
            default:                 return AdMediator.none.ToString();
            }
        }

        /// <summary>
        /// The event name is the enum name lowercased, so AD_LOAD_FAILED becomes "ad_load_failed".
        /// </summary>
        private static void SendEvent(AdEvent adEvent, Dictionary<string, object> extras)
        {
            CymetecPlatform.Instance.TrackCustomEvent(adEvent.ToString().ToLowerInvariant(), extras);
        }

        /// <summary>
        /// Each type falls back to the manager's none placement name when its show placement is
        /// unset, and unknown types always get that value.
        /// </summary>
        private static string getPlacement(AdType adType)
        {
            if (adType == AdType.BANNER)
            {
                return PlacementNameManager.Instance.BannerShowPlacementName ?? PlacementNameManager.Instance.NonePlacementName;
            }
            else if (adType == AdType.INTERSTITIAL)
            {
                return PlacementNameManager.Instance.InterstitialShowPlacementName ?? PlacementNameManager.Instance.NonePlacementName;
            }
            else if (adType == AdType.REWARDED)
            {
                return PlacementNameManager.Instance.IncentivizedShowPlacementName ?? PlacementNameManager.Instance.NonePlacementName;
            }
            else if (adType == AdType.OFFERWALL)
            {
                return PlacementNameManager.Instance.OfferwallShowPlacementName ?? PlacementNameManager.Instance.NonePlacementName;
            }

            return PlacementNameManager.Instance.NonePlacementName;
        }

        /// <summary>
        /// Request-phase events (requested, attempted, loaded, load failed, display failed) return
        /// the request funnel id for the type. Show-phase events (displayed, clicked, dismissed,
        /// rewarded) return the show id. Any other event or type returns null.
        /// </summary>
        private static string GetFunnelId(AdEvent adEvent, AdType adType)
        {
            if (adEvent == AdEvent.AD_REQUESTED || adEvent == AdEvent.AD_ATTEMPTED || adEvent == AdEvent.AD_LOADED || adEvent == AdEvent.AD_LOAD_FAILED || adEvent == AdEvent.AD_DISPLAY_FAILED)
            {
                if (adType == AdType.BANNER)
                {
                    // Only banners get a fresh id here, and it is copied into the show slot so
                    // that later banner display and click events share the id of the request that
                    // loaded them; the other types' ids are read as stored.
                    if (adEvent == AdEvent.AD_REQUESTED)
                    {
                        FunnelIdManager.Instance.RequestBannerFunnelId = Guid.NewGuid().ToString();
                        FunnelIdManager.Instance.ShowBannerFunnelId = FunnelIdManager.Instance.RequestBannerFunnelId;
                    }
                    
                    return FunnelIdManager.Instance.RequestBannerFunnelId;
                }
                else if (adType == AdType.INTERSTITIAL)
                {
                    return FunnelIdManager.Instance.RequestInterstitialFunnelId;
                }
                else if (adType == AdType.REWARDED)
                {
                    return FunnelIdManager.Instance.RequestRewardedFunnelId;
                }
                else if (adType == AdType.OFFERWALL)
                {
                    return FunnelIdManager.Instance.RequestOfferwallFunnelId;
                }
            }
            else if (adEvent == AdEvent.AD_DISPLAYED || adEvent == AdEvent.AD_CLICKED || adEvent == AdEvent.AD_DISMISSED || adEvent == AdEvent.AD_REWARDED)
            {
                if (adType == AdType.BANNER)
                {
                    return FunnelIdManager.Instance.ShowBannerFunnelId;
                }
                else if (adType == AdType.INTERSTITIAL)
                {
                    return FunnelIdManager.Instance.ShowInterstitialFunnelId;
                }
                else if (adType == AdType.REWARDED)
                {
                    return FunnelIdManager.Instance.ShowRewardedFunnelId;
                }
                else if (adType == AdType.OFFERWALL)
                {
                    return FunnelIdManager.Instance.ShowOfferwallFunnelId;
                } 
            }

            return null;
		}

		/// <summary>
		/// Matching is exact and case-sensitive. The incoming names AD_LOAD_REQUESTED and
		/// AD_LOAD_SUCCEEDED are renamed to AD_REQUESTED and AD_LOADED, which changes the sent
		/// event names and the funnel phase they fall into.
		/// </summary>
		private static AdEvent ToAdEvent(string val)
		{
            AdEvent adEvent = AdEvent.NONE;

			if (val == "AD_LOAD_REQUESTED")
			{
                adEvent = AdEvent.AD_REQUESTED;
			}
            else if (val == "AD_LOAD_SUCCEEDED")
            {
                adEvent = AdEvent.AD_LOADED;
            }
            else if (val == "AD_LOAD_FAILED")
            {
                adEvent = AdEvent.AD_LOAD_FAILED;
            }
            else if (val == "AD_ATTEMPTED")
            {
                adEvent = AdEvent.AD_ATTEMPTED;
            }
            else if (val == "AD_DISPLAY_FAILED")
            {
                adEvent = AdEvent.AD_DISPLAY_FAILED;
            }
            else if (val == "AD_DISPLAYED")
            {
                adEvent = AdEvent.AD_DISPLAYED;
            }
            else if (val == "AD_CLICKED")
            {
                adEvent = AdEvent.AD_CLICKED;
            }
            else if (val == "AD_DISMISSED")
            {
                adEvent = AdEvent.AD_DISMISSED;
            }
            else if (val == "AD_REWARDED")
            {
                adEvent = AdEvent.AD_REWARDED;
            }

            return adEvent;
		}

        /// <summary>
        /// Exact, case-sensitive match, so "banner" in lowercase yields NONE, which leaves the
        /// placement as the none name and the funnel id as null.
        /// </summary>
        private static AdType ToAdType(string val)
        {
            AdType adType = AdType.NONE;

            if (val == "BANNER")
            {
                adType = AdType.BANNER;
            }
            else if (val == "INTERSTITIAL")
            {
                adType = AdType.INTERSTITIAL;
            }
            else if (val == "REWARDED")
            {
                adType = AdType.REWARDED;
            }
            else if (val == "OFFERWALL")
            {
                adType = AdType.OFFERWALL;
            }

            return adType;
        }
    }
}
