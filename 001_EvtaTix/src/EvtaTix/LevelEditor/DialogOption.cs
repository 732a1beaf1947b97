/*
 * Identifies the level editor's dialogs by fixed integer values, from quitting the editor to the
 * settings panels and a warning message.
 */
namespace EvtaTix.LevelEditor
{
    public enum DialogOption
    {
        QuitEditor = 0,
        GenericSetting = 1,
        CollectionSetting = 2,
        FindBehindboardSetting = 3,
        ClearBehindboardSetting = 4,
        ObjectiveScrollingSetting = 5,
        CollectibleFollowingSetting = 6,
        LevelBoostersSetting = 7,
        BoardVariationSetting = 8,
        WarningMessage = 9,
        PrelevelBoosterSetting = 10
    }
}
