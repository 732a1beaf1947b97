/*
 * Asks listeners to mask, unmask or silhouette the sprite at a transform.
 */
using UnityEngine;

public class SpriteMaskUpdateEvent : GameEvent
{
    public enum Type
    {
        Mask,
        Unmask,
        Silhouette
    }

    public Type EventType { get; set; }

    public Transform SpriteTransform { get; set; }
}
