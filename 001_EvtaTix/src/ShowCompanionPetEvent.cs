/*
 * Game event carrying a single pet id string for its listeners.
 */
using UnityEngine;

public class ShowCompanionPetEvent : GameEvent
{
    public ShowCompanionPetEvent () {
    }

    public string PetId {
        get;
        set;
    }
}
