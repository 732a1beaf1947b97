/// <summary>
/// Raised when the pre-level banner has finished, or was skipped in edit mode.
/// </summary>
public class PreLevelBonusShownEvent : GameEvent { }
