/*
 * Shifts each UI layer from its starting local position in proportion to how far a reference
 * transform sits horizontally from a fixed x point. Each shift is scaled by that layer's offset
 * vector and an overall intensity. Init records the reference and the starting positions.
 * LateUpdate does nothing until Init has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class LayerParallax : MonoBehaviour
{
    [Tooltip("Layers are in descending order. Layer 1 is the front layer.")]
    [SerializeField]
    private RectTransform[] _layers;

    [SerializeField]
    private Vector2[] _layerOffset;

    private RectTransform _referenceTransform;

    [SerializeField]
    private float _parallaxIntensity = 1;

    [SerializeField]
    private float _parallaxReferencePointVectorX; // Used to calculate the seperating from refPoint

    private Vector2 _parallaxVector; // Used to define which axis is used to calculate

    private float _parallaxReferenceSeperation;
    private Vector2 _parallaxOffset;

    List<Vector2> _initialLocalPositions = new List<Vector2>();

    public void Init(RectTransform refTransform)
    {
        _referenceTransform = refTransform;

        // A length mismatch is only logged, and Init carries on.
        if (_layers.Length != _layerOffset.Length)
        {
            Debug.LogError("Arrays must have the same amount. Goto: " + gameObject.name);
        }

        for (int i = 0; i < _layers.Length; i++)
        {
            _initialLocalPositions.Add(new Vector2(_layers[i].localPosition.x, _layers[i].localPosition.y));
        }

        // Only the x axis drives the offset, so the computed offset always has y equal to 0 before
        // per-layer scaling.
        _parallaxVector = new Vector2(1, 0);
    }

    private void LateUpdate()
    {
        if(_referenceTransform != null)
        {
            _parallaxReferenceSeperation = _referenceTransform.position.x - _parallaxReferencePointVectorX;
            // For example, with the reference at x 150, a reference point of 100 and intensity 2,
            // the offset is (100, 0). A layer offset of (0.5, 1) then moves that layer 50 units
            // right of its start.
            _parallaxOffset = _parallaxReferenceSeperation * _parallaxVector * _parallaxIntensity;

            for(int i = 0; i < _layers.Length; i++)
            {
                _layers[i].localPosition = _initialLocalPositions[i] + Vector2.Scale(_parallaxOffset, _layerOffset[i]);
            }
        }
    }
}
