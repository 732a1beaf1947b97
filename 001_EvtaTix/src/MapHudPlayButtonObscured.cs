/// <summary>
/// Notify whether the play button is currently obscured (PlayGameButtonMarkerController hides the button)
/// </summary>
public class MapHudPlayButtonObscured : GameEvent
{
   /// <summary>
   /// Obscured can only be set through this constructor.
   /// </summary>
   public MapHudPlayButtonObscured( bool obscured )
   {
      Obscured = obscured;
   }

   public bool Obscured { get; private set; }
}
