/*
 * Activatable trigger whose state switches its TriggerCollider on or off; a TriggerOnce trigger
 * succeeds once and then stays disabled.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
	public enum State
	{
		Disabled,
		Enabled
	}

    public bool TriggerOnce = false;
    public Collider TriggerCollider;

    private bool Triggered = false;

    /// <summary>
    /// The Disabled default is only stored; the collider keeps its authored setting until
    /// CurrentState is assigned, and assigning it needs TriggerCollider set.
    /// </summary>
    private State _currentState = State.Disabled;
    public State CurrentState
    {
        get
        {
            return _currentState;
        }
        set
        {
            _currentState = value;
            switch(value)
            {
                case State.Disabled:
                    {
                        TriggerCollider.enabled = false;
					}
                    break;
                case State.Enabled:
                    {
                        TriggerCollider.enabled = true;
					}
                    break;
			}
                
		}
    }

    public virtual bool ActivateTrigger()
    {
        // Triggered is private and only ever set true, so a spent TriggerOnce trigger fails for
        // the component's whole lifetime.
        if (TriggerOnce)
        {
            if (!Triggered)
            {
                CurrentState = State.Disabled;
                Triggered = true;

                return true;
        	}
            else
            {
                CurrentState = State.Disabled;
                return false;
            }
        }

        return true;
    }
}
