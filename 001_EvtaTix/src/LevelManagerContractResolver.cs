/*
 * A Json.NET contract resolver that swaps level-data member names for short JSON keys, so
 * serialized level data uses abbreviations such as "RC" for RowCount. The constructor builds two
 * lookup tables from one mapping list. ResolvePropertyName consults those tables for every member
 * name Json.NET resolves, and names found in neither table keep the default naming.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;
public class LevelManagerContractResolver : DefaultContractResolver
{
    /// <summary>
    /// Long member name to short JSON key, filled once in the constructor and only read afterwards.
    /// </summary>
    Dictionary<string, string> _LongToShortDict;
    /// <summary>
    /// Reverse of the long-to-short table, built from the same pairs.
    /// </summary>
    Dictionary<string, string> _ShortToLongDict;

    public LevelManagerContractResolver() : base()
    {
        // Each pair is (member name, JSON key); keys are case-sensitive, so "w" and "W" would be
        // different names.
        KeyValuePair<string, string>[] longToShortMappings = new KeyValuePair<string, string>[]{
new KeyValuePair<string,string>("AllLevelVariations", "ALV"),
new KeyValuePair<string,string>("LevelBoards", "LB"),
   new KeyValuePair<string,string>("ScrollingPath", "SP"),
   new KeyValuePair<string,string>("Moves", "M"),
   new KeyValuePair<string,string>("BoardPieces", "BP"),
   new KeyValuePair<string,string>("Spawners", "S"),
   new KeyValuePair<string,string>("BehindBoardPieces", "BBP"),
   new KeyValuePair<string,string>("AboveBoardPieces", "ABP"),
   new KeyValuePair<string,string>("Collectors", "CL"),
   new KeyValuePair<string,string>("HiddenObjects", "HO"),
   new KeyValuePair<string,string>("BoardObjectives", "LO"),
   new KeyValuePair<string,string>("Invisible", "In"),
   new KeyValuePair<string,string>("CollectibleMaxAllowedOnBoard", "CMA"),
   new KeyValuePair<string,string>("CollectibleInitalCount", "CIC"),
   new KeyValuePair<string,string>("MinVisibleRow", "MVR"),
   new KeyValuePair<string,string>("MinVisibleColumn", "MVC"),
   new KeyValuePair<string,string>("GameType", "GT"),
   new KeyValuePair<string,string>("AllowedBoosters", "AB"),
   new KeyValuePair<string,string>("PrelevelBoosters", "PB"),
   new KeyValuePair<string,string>("BoardVariationBitmask", "BV"),
   new KeyValuePair<string,string>("BoardType", "BT"),
   new KeyValuePair<string,string>("PresetPieceSpawnPercentage", "PPSP"),
   new KeyValuePair<string,string>("ColorWeights", "CW"),
   new KeyValuePair<string,string>("ObjectivePaths", "OP"),
   new KeyValuePair<string,string>("MaxDistanceFromBound", "MDB"),
   new KeyValuePair<string,string>("SpawnQueue", "SQ"),
   new KeyValuePair<string,string>("NextBoardSide", "NBS"),
   new KeyValuePair<string,string>("Slots", "SL"),
   new KeyValuePair<string,string>("Objectives", "Ob"),
   new KeyValuePair<string,string>("IsMatchable", "Mat"),
   new KeyValuePair<string,string>("IsMovable", "Mov"),
   new KeyValuePair<string,string>("PieceToCreate", "PTC"),
   new KeyValuePair<string,string>("Layer", "L"),
   new KeyValuePair<string,string>("GravityDirection", "GD"),
   new KeyValuePair<string,string>("IsSpecial", "Spc"),
   new KeyValuePair<string,string>("Color", "C"),
   new KeyValuePair<string,string>("RowCount", "RC"),
   new KeyValuePair<string,string>("ColumnCount", "CC"),
   new KeyValuePair<string,string>("CollectingType", "CT"),
   new KeyValuePair<string,string>("Width", "w"),
   new KeyValuePair<string,string>("Height", "h"),
   new KeyValuePair<string,string>("IsVertical", "isv"),
   new KeyValuePair<string,string>("AIDifficulty", "aid"),
   new KeyValuePair<string,string>("PiecesToChargePower", "mcp"),
   new KeyValuePair<string,string>("Portals", "PO"),
   new KeyValuePair<string,string>("InletRow", "IR"),
   new KeyValuePair<string,string>("InletColumn", "IC"),
   new KeyValuePair<string,string>("OutletRow", "OR"),
   new KeyValuePair<string,string>("OutletColumn", "OC"),
   new KeyValuePair<string,string>("ConveyorBelts", "CB"),
   new KeyValuePair<string,string>("LinkedNodes", "LN"),
   new KeyValuePair<string,string>("Position", "P"),
   new KeyValuePair<string,string>("Direction", "D"),
	new KeyValuePair<string,string>("SecondaryColor", "SC"),
	new KeyValuePair<string,string>("FilmSide", "FS")
		};

        // Create the dictionaries for long to short and short to long property name mapping
        _LongToShortDict = new Dictionary<string, string>();
        _ShortToLongDict = new Dictionary<string, string>();
        // Indexer assignment means a repeated long or short name silently overwrites the earlier
        // entry instead of throwing.
        foreach (KeyValuePair<string, string> longToShortMapping in longToShortMappings)
        {
            _LongToShortDict[longToShortMapping.Key] = longToShortMapping.Value;
            _ShortToLongDict[longToShortMapping.Value] = longToShortMapping.Key;
        }
    }

    /// <summary>
    /// Json.NET uses the returned name both when writing and when matching incoming JSON, so one
    /// mapping serves both directions: a RowCount member is written as "RC" and an "RC" field is
    /// read back into RowCount.
    /// </summary>
    protected override string ResolvePropertyName(string propertyName)
    {
        // Set by whichever TryGetValue succeeds; unused when both fail.
        string returnString;

        // Is object serialized?
        if (_LongToShortDict.TryGetValue(propertyName, out returnString))
        {
            return returnString;
        }
        // Is object being deserialized
        else if (_ShortToLongDict.TryGetValue(propertyName, out returnString))
        {
            // Reached only when a member's own name equals one of the short keys, such as a member
            // named "C", which is then given the long name "Color".
            return returnString;
        }
        else
        {
            // Unmapped names fall back to the default resolver naming.
            return base.ResolvePropertyName(propertyName);
        }
    }
}
