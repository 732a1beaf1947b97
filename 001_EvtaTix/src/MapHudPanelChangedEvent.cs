/// <summary>
/// Game event that carries one map HUD panel index, set by its constructor.
/// </summary>
public class MapHudPanelChangedEvent : GameEvent
{
	public int PanelIndex;

	public MapHudPanelChangedEvent( int panelIndex )
	{
		PanelIndex = panelIndex;
	}
}
