/*
 * Describes one collected board piece: its name, type, world position and rotation, plus an
 * optional delay, special id and color.
 */
using UnityEngine;
using EvtaTix.Match.Core;

public class CollectEvent: GameEvent
{
    /// <summary>
    /// Defaults are no delay, no special id and no color. The rotation defaults to new
    /// Quaternion(), which is all zeros, not Quaternion.identity.
    /// </summary>
    public CollectEvent(string name, Vector3 position, BoardPieceType type, float delay = 0, string specialId = null, BoardPieceColor color = BoardPieceColor.NoColor, Quaternion rotation = new Quaternion())
    {
        Name = name;
        Position = position;
        Type = type;
        Delay = delay;
        SpecialId = specialId;
        Color = color;
        Rotation = rotation;
    }
 
    public string Name { get; set; }

    public Vector3 Position { get; set; }

    public float Delay { get; set; }

    public string SpecialId { get; set; }

    public BoardPieceColor Color { get; set; }

    public BoardPieceType Type { get; set; }

    public Quaternion Rotation { get; set; }

}
