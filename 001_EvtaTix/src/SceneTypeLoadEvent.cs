/// <summary>
/// Event to be created and fired after specified scenes are loaded
/// </summary>
public class SceneTypeLoadEvent : GameEvent
{
   public enum EventType
   {
      MAP,
      BOARD,
   }

   /// <summary>
   /// The type of event tied to the scene that was loaded
   /// </summary>
   public EventType Event { set; get; }
}
