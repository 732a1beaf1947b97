/*
 * Scene singleton that exposes inspector-assigned map objects and keeps a registry of map markers
 * keyed by MarkerId. The objects are the scrolling plane, bounds renderer, spline movers and
 * follow camera. Markers enter the registry through RegisterMapMarker, and lookups by id return
 * null when no marker is registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapGeometryManager : SingletonGameObject<MapGeometryManager>
{
    [SerializeField] private Transform _scrollablePlane;

    [SerializeField] private Renderer _bounds;

    [SerializeField] private MapCameraSplineController _cameraMover;

    [SerializeField] private MapCharacterSplineController _characterMover;

    [SerializeField] private FollowCamera _followCamera;

    [SerializeField] private MapCompanionSplineController _companionMover;

    /// <summary>
    /// Searched by GameObject name in GetNUJGameObjectByName.
    /// </summary>
    [SerializeField] private List<GameObject> _NUJObjectList;

    public Transform ScrollablePlane
    {
        get { return _scrollablePlane; }
    }

    public Renderer Bounds
    {
        get { return _bounds; }
    }

    public MapCameraSplineController CameraMover
    {
        get { return _cameraMover; }
    }

    public MapCharacterSplineController CharacterMover
    {
        get { return _characterMover; }
    }

    public FollowCamera FollowCamera
    {
        get { return _followCamera; }
    }

    public MapCompanionSplineController CompanionMover
    {
        get { return _companionMover; }
    }

    public Dictionary<int, MapMarker> MapMarkersById
    {
        get { return _mapMarkersById; }
    }

    /// <summary>
    /// Filled only through RegisterMapMarker.
    /// </summary>
    private Dictionary<int, MapMarker> _mapMarkersById = new Dictionary<int, MapMarker>();

    public void RegisterMapMarker(MapMarker marker)
    {
        // Dictionary.Add throws if a marker with the same MarkerId is already registered.
        _mapMarkersById.Add(marker.MarkerId, marker);
    }

    public int GetHighestMapMarkerID()
    {
        // Starting at 0 means an empty registry, or one with only negative ids, returns 0.
        int highest = 0;

        foreach(int id in MapMarkersById.Keys)
        {
            if(id > highest)
            {
                highest = id;
            }
        }

        return highest;
    }

    public MapMarker GetMapMarkersById(int markerId)
    {
        // Returns null for an unknown id instead of throwing.
        if (_mapMarkersById.ContainsKey(markerId))
        {
            return MapMarkersById[markerId];
        }
        return null;
    }

    public GameObject GetNUJGameObjectByName(string name)
    {
        foreach (GameObject goalObject in _NUJObjectList)
        {
            if (goalObject.name == name)
            {
                return goalObject;
            }
        }

        // Logged on a miss before returning null; with duplicate names the first match in list
        // order wins.
        EvtaTix.Utilities.DebugLog.LogError("Unable to find NUJ object with the name: " + name);

        return null;
    }
}
