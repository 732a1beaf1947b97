/*
 * Keeps a static map from type to the DooberTarget instance that DooberControl flies toward. The
 * last instance to wake for a type takes that slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class DooberTarget : MonoBehaviour
{
    public enum DooberType
    {
        AcquiredHardCurrency,
        AcquiredIdleRunner,
		AcquiredLives
    }

    public static Dictionary<DooberType, DooberTarget> Targets;

    [SerializeField]
    private DooberType _type;

    private void Awake()
    {
        if (Targets == null)
        {
            Targets = new Dictionary<DooberType, DooberTarget>();
        }

        Targets[_type] = this;
    }

    private void OnDestroy()
    {
        if (Targets == null)
        {
            Targets = new Dictionary<DooberType, DooberTarget>();
        }

        DooberTarget registered;
        // The identity check stops the destruction of an older target from removing a newer target
        // of the same type.
        if (Targets.TryGetValue(_type, out registered) && registered == this)
        {
            Targets.Remove(_type);
        }
    }
}
