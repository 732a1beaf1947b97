/*
 * Decides which game features are on. Features can be switched off from two sources: names sent by
 * the server and individual calls to SetLeanplumFeatureDisabled. A feature counts as disabled if
 * either list holds it, and Clear empties both. Store items and Facebook invites are set only in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Utilities;

public class FeatureGates
{
    private List<FeatureType> _disabledServerFeatures = new List<FeatureType>();
    private List<FeatureType> _disabledLeanplumFeatures = new List<FeatureType>();

    public FeatureGates()
    {
        EnableStoreItems = true;
        EnableInviteFacebookFriends = true;
    }

    public bool EnableStoreItems
    {
        get;
        private set;
    }

    public bool EnableInviteFacebookFriends
    {
        get;
        private set;
    }

    public bool EnableGuilds
    {
        get
        {
            return !IsFeatureDisabled(FeatureType.GUILDS);
        }
    }

    public bool EnableDeepLinking
    {
        get
        {
            return !IsFeatureDisabled(FeatureType.DEEP_LINKING);
        }
    }

    public bool PowerUpEnabled
    {
        get
        {
            return !IsFeatureDisabled(FeatureType.POWERUPS);
        }
    }

    /// <summary>
    /// True only when power-ups are on and ACTIVE_POWERUP is disabled. For example, with only
    /// ACTIVE_POWERUP disabled this gives true, and with POWERUPS disabled it gives false.
    /// </summary>
    public bool PassivePowerUpEnabled
    {
        get
        {
            return PowerUpEnabled && IsFeatureDisabled(FeatureType.ACTIVE_POWERUP);
        }
    }

    public void Clear()
    {
        _disabledLeanplumFeatures.Clear();
        _disabledServerFeatures.Clear();
    }

    public bool IsFeatureDisabled(FeatureType feature)
    {
        return IsFeatureServerDisabled(feature) || IsFeatureLeanplumDisabled(feature);
    }

    private bool IsFeatureServerDisabled(FeatureType feature)
    {
        return _disabledServerFeatures.Contains(feature);
    }

    private bool IsFeatureLeanplumDisabled(FeatureType feature)
    {
        return _disabledLeanplumFeatures.Contains(feature);
    }

    public void SetLeanplumFeatureDisabled(FeatureType feature)
    {
        if (!_disabledLeanplumFeatures.Contains(feature))
        {
            _disabledLeanplumFeatures.Add(feature);
        }
    }

    /// <summary>
    /// Names must match enum members exactly, including case. An unknown name throws inside the try
    /// and is only logged, so the remaining names still apply. Repeats are added again, which does
    /// not change what Contains reports. A null array throws before the loop starts.
    /// </summary>
    public void ParseServerDisabledFeatures(string[] disabledFeatures)
    {
        foreach(string featureString in disabledFeatures)
        {
            try
            {
                FeatureType featureType = (FeatureType)Enum.Parse(typeof(FeatureType), featureString);
                _disabledServerFeatures.Add(featureType);
            }
            catch (Exception e)
            {
                DebugLog.LogWarning("Failed to parse Feature Gate: " + featureString + " - " + e.Message);
            }
        }
    }

    public enum FeatureType
    {
        GUILDS,
        GPGS,
        STORE_ACHIEVEMENTS,
        STORE_LEADERBOARDS,
        LIFE_LIFTER_PURCHASE,
        TITLE_SCREEN_BUTTON,
        DEEP_LINKING,
        ADS,
        LADDEREVENT,
        PROGRESSEVENT,
        DAILYSPIN,
        POWERUPS,
        LOCALIZATION,
        ACTIVE_POWERUP,
        FACEBOOK_INCENTIVE,
    }
};
