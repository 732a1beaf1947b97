/*
 * Reports which toolbar option was selected and the toolbar controller that raised it.
 */
namespace EvtaTix.LevelEditor
{
    public class ToolbarOptionChangedEvent : GameEvent
    {
        public ToolbarOptionChangedEvent()
        {
        }

        public string SelectedOption { get; set; }
        public ToolbarController OriginatedWidget { get; set; }
    }
}
