/*
 * Swaps a sprite's material in response to SpriteMaskUpdateEvent. Unmask saves the renderer's
 * shared material under its transform and puts in a single Sprites/Default material created in
 * Awake. Mask restores the saved material and forgets it. Events with a null transform or no
 * SpriteRenderer are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controls the mask behind animals.
/// </summary>
public class SpriteMaskUpdate : MonoBehaviour
{
    Material _spriteDefaultMat;

    Dictionary<Transform, Material> _savedMaterials;

    void Awake()
    {
        _spriteDefaultMat = new Material(Shader.Find("Sprites/Default"));
        _savedMaterials = new Dictionary<Transform, Material>();
        Events.Instance.AddListener<SpriteMaskUpdateEvent>(OnNewSprite);
    }

    void OnDestroy()
    {
        Events.Instance.RemoveListener<SpriteMaskUpdateEvent>(OnNewSprite);
    }

    void OnNewSprite(SpriteMaskUpdateEvent msg)
    {
        if (msg.SpriteTransform == null)
        {
            return;
        }
        if (msg.EventType == SpriteMaskUpdateEvent.Type.Mask)
        {
            var spriteRenderer = msg.SpriteTransform.GetComponent<SpriteRenderer>();
            // A Mask with no earlier Unmask for that transform does nothing.
            if (spriteRenderer == null || !_savedMaterials.ContainsKey(msg.SpriteTransform))
            {
                return;
            }
            spriteRenderer.sharedMaterial = _savedMaterials[msg.SpriteTransform];
            _savedMaterials.Remove(msg.SpriteTransform);
        }
        else if (msg.EventType == SpriteMaskUpdateEvent.Type.Unmask)
        {
            var spriteRenderer = msg.SpriteTransform.GetComponent<SpriteRenderer>();
            if (spriteRenderer == null || _spriteDefaultMat == null)
            {
                return;
            }

            // A second Unmask before a Mask overwrites the saved entry with the default material
            // that the first Unmask applied.
            _savedMaterials[msg.SpriteTransform] = spriteRenderer.sharedMaterial;
            spriteRenderer.sharedMaterial = _spriteDefaultMat;
        }
    }
}
