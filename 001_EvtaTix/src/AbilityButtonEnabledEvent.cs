using System;

/// <summary>
/// Listened for by the HUD controller to enable or disable the ability button
/// </summary>
public class AbilityButtonEnabledEvent : GameEvent
{
	/// <summary>
	/// Both flags are fixed at construction. force defaults to false.
	/// </summary>
	public AbilityButtonEnabledEvent(Boolean buttonEnabled, Boolean force = false)
	{
		ButtonEnabled = buttonEnabled;
		ForceSetEnabled = force;
	}

	public Boolean ButtonEnabled
	{
		get;
		private set;
	}

    public Boolean ForceSetEnabled
    {
        get;
        private set;
    }
}
