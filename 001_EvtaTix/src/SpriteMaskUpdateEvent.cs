using UnityEngine;

public class SpriteMaskUpdateEvent : GameEvent
{
    public enum Type
    {
        Mask,
        Unmask
    }

    public Type EventType { get; set; }

    /// <summary>
    /// SpriteTransform is null unless the sender assigns it.
    /// </summary>
    public Transform SpriteTransform { get; set; }
}
