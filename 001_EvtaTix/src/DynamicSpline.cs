/*
 * Bends a Curvy spline between two given points by moving its end control points and dragging each
 * end's neighbour along, so the curve keeps its authored shape near both ends. Awake records the
 * authored positions, and Init relies on them, so it has to come after Awake.
 */
using FluffyUnderware.Curvy;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(CurvySpline))]
public class DynamicSpline : MonoBehaviour
{
    // Ground Plane Y					   
    // P2 ----- P4
    //  \       /		 
    // P1/-- --\P3
    //			 \
    // --------- \ -------
    //             \

    public string _contentID;
    [SerializeField] List<Transform> _controlPoints;

    // Reposition settings
    private List<Vector3> _originalPositions;
    private int _totalControlPoints;

    private void Awake()
    {
        _totalControlPoints = _controlPoints.Count;
        _originalPositions = new List<Vector3>();
        foreach (Transform t in _controlPoints)
        {
            _originalPositions.Add(t.transform.position);
        }
    }

    public bool NoOrientation;
    public OrientationAxisEnum Orientation;
    public float Speed;

    private void RepositionSpline()
    {
        // Only the second and second-to-last points move, each keeping its authored offset from
        // its end point; e.g. point 1 authored at (1,2) with point 0 at (0,0) lands at (6,2) when
        // point 0 moves to (5,0).
        _controlPoints[_totalControlPoints - 2].position = _originalPositions[_totalControlPoints - 2] - _originalPositions[_totalControlPoints - 1] + _controlPoints[_totalControlPoints - 1].position;
        _controlPoints[1].position = _originalPositions[1] - _originalPositions[0] + _controlPoints[0].position;
    }

    public void Init(Vector3 startPosition, Vector3 endPosition)
    {
        // Both ends are forced to depth 0 before they are placed.
        startPosition.z = endPosition.z = 0;
        _controlPoints[0].position = startPosition;
        _controlPoints[_totalControlPoints - 1].position = endPosition;
        RepositionSpline();
    }
}
