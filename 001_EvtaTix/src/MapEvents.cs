using EvtaTix;

public class RunToLevelMarkerEvent : GameEvent
{
    /// <summary>
    /// Event for animating the camera and the character to a marker on the Map
    /// </summary>
    /// <value>The marker.</value>
    public MapMarker Marker { get; set; }

    public RunToLevelMarkerEvent(MapMarker marker) {
        this.Marker = marker;
    }
}

/// <summary>
/// Use when at the Map screen to send the camera to a predestined position
/// </summary>
public class RunToLevelMarkerInstantlyEvent : GameEvent
{
	public MapMarker Marker;
	/// <summary>
	/// Offset is stored as given; the constructor never sets SendCharacterOnMarkerEvent, so it
	/// stays false unless a caller assigns it after construction.
	/// </summary>
	public float Offset;
	public bool SendCharacterOnMarkerEvent;

    public RunToLevelMarkerInstantlyEvent(MapMarker marker, float offset) {
		this.Marker = marker;
		this.Offset = offset;
	}
}

/// <summary>
/// Game event fired when the game map scene has been loaded.
/// </summary>
public class MapInitialized : GameEvent {
}

public class MapControllerAwake : GameEvent {
	
}

/// <summary>
/// Carries the reason for the welcome text and the level it relates to; both are set through
/// properties, as there is no constructor.
/// </summary>
public class ShowWelcomeTextEvent : GameEvent {
    public enum TextType
    {
        FirstLogin,
        PreLevelPopupClose,
    }

    public TextType Type { get; set; }
    public int LevelId { get; set; }
	}

/// <summary>
/// The line animation towards the next level marker has finished (raised by the energy meter).
/// </summary>
public class LevelMarkerAnimationCompleteEvent : GameEvent {
}
