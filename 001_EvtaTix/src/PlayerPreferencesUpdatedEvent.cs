/// <summary>
/// Separate sound and music toggle events, each carrying whether that channel is now disabled. The
/// flag is fixed by the constructor.
/// </summary>
public class PlayerSoundDisabledEvent : GameEvent
{
    public PlayerSoundDisabledEvent(bool disabled)
    {
        Disabled = disabled;
    }

    #region Properties

    public bool Disabled { get; private set; }

    #endregion
}

public class PlayerMusicDisabledEvent : GameEvent
{
    public PlayerMusicDisabledEvent(bool disabled)
    {
        Disabled = disabled;
    }

    #region Properties

    public bool Disabled { get; private set; }

    #endregion
}
