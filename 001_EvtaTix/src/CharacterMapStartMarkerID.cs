/// <summary>
/// Marker ids of the character's start on the map, before the region's first level. Ids above 500
/// are the intro's markers (MapCharacterSplineController); the new user intro starts on 501.
/// </summary>
public enum CharacterMapStartMarkerID
{
    CHARACTER_MAP_START_MARKER_PLATFORM_MARKER = 501
}
