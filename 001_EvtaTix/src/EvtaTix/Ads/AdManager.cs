/*
 * Enumerates the ad formats and the placements at which interstitial and rewarded-video ads can be
 * shown.
 */
using UnityEngine;
using EvtaTix.SaveSystem;

namespace EvtaTix.Ads
{
    public enum AdType
    {
        Offerwall,
        Interstitial,
        RewardedVideo,
    }

    public enum InterstitialPlacement {
        PreReward,  // show Pre-Reward Interstitial
        PostReward, // show Post-Reward Interstitial
        PostLoss    // show Post-Loss Interstitial
    }

    public enum RewardedVideoPlacement {
        /// <summary>
        /// Invalid is the zero value, so an unset placement reads as Invalid.
        /// </summary>
        Invalid,
        SingleBreaker,
        Moves,
        HardCurrency,
        Lives
    }
}
