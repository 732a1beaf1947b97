/*
 * A map HUD interaction identified by EventType. TabSelected carries the social panel tab for
 * tab-selection events.
 */
using UnityEngine;

public class MapHUDEvent : GameEvent
{
    #region Properties

    public enum Type
    {
        SOCIAL_PANEL_TAB_SELECTED,
        SOCIAL_PANEL_QUEST_ITEM_SELECTED,
        SOCIAL_PANEL_CLUB_JOIN_SELECTED,
        SOCIAL_PANEL_QUEST_ITEM_CLAIMED,
        CAMPSITE_BUTTON_SELECTED,
        CAMPSITE_CHARACTER_SELECTED,
        CAMPSITE_CHARACTER_BUY_SUCCESS,
        ENERGY_BUTTON_SELECTED,
    }

    public Type EventType
    {
        get; set;
    }

    public SocialPanelController.SocialPanelTabs TabSelected
    {
        get; set;
    }

    #endregion
}
