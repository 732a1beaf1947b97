/*
 * Chooses a background sprite for a board slot based on which of its four neighbours are missing
 * or invisible. FindSprite collects those sides into a set, and GetBGData finds the first
 * configured entry whose direction list holds the same set; if none does, a warning is logged and
 * the default sprite is used. The Validate menu command runs every combination of sides through
 * the same lookup and logs an error for each combination that no entry covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvtaTix.Match.Core;

using UnityEngine;

/// <summary>
/// Data object for assigning custom slot board background sprites.
/// </summary>
[CreateAssetMenu(menuName = "Game Sprites/Slot BG Data")]
public sealed class SlotBGSprites : ScriptableObject
{
    public Sprite FindSprite(Slot slot)
    {
        Board board = slot.Board;
        HashSet<Direction> directions = new HashSet<Direction>();

        // A missing or invisible slot at Row - 1 is recorded as Down and one at Row + 1 as Up, so
        // data entries must follow this mapping.
        Slot slotToCheck = board.GetSlot(slot.Info.Row - 1, slot.Info.Column);

        // Row - 1
        if (slotToCheck == null || slotToCheck.Info.Invisible)
        {
            directions.TryAddToHashset(Direction.Down);
        }

        // Row + 1
        slotToCheck = board.GetSlot(slot.Info.Row + 1, slot.Info.Column);
        
        if (slotToCheck == null || slotToCheck.Info.Invisible)
        {
            directions.TryAddToHashset(Direction.Up);
        }

        // Column - 1
        slotToCheck = board.GetSlot(slot.Info.Row, slot.Info.Column - 1);
        
        if (slotToCheck == null || slotToCheck.Info.Invisible)
        {
            directions.TryAddToHashset(Direction.Left);
        }

        // Column + 1
        slotToCheck = board.GetSlot(slot.Info.Row, slot.Info.Column + 1);

        if (slotToCheck == null || slotToCheck.Info.Invisible)
        {
            directions.TryAddToHashset(Direction.Right);
        }

        // A fully surrounded slot uses the entry with an empty direction list.
        if (directions.Count == 0)
        {
            return _slotBGData.First(x => x.Directions.Length == 0).BGSprite;
        }

        SlotBGData data = GetBGData(directions);

        if (data == null)
        {
            var message = "BG Data is null. Directions: " + GetDirectionString(directions);
            Debug.LogWarning(message);
            return _defaultBGSprite;
        }

        return data.BGSprite;
    }

    private SlotBGData GetBGData(HashSet<Direction> directions)
    {
        SlotBGData data = null;

        foreach (SlotBGData slotBGData in _slotBGData)
        {
            // SetEquals ignores order and repeated values, so Left, Up in the data matches a slot
            // edged on Up and Left; the first matching entry wins.
            bool sameData = directions.SetEquals(slotBGData.Directions);

            if (sameData)
            {
                data = slotBGData;
                break;
            }
        }

        return data;
    }

    private static string GetDirectionString(IEnumerable<Direction> directions)
    {
        StringBuilder builder = new StringBuilder();

        foreach (Direction direction in directions)
        {
            // Produces text such as "Up Left " with a trailing space, used only in log messages.
            builder.Append(direction + " ");
        }

        return builder.ToString();
    }

    #region Unity Inspector

    [SerializeField]
    private SlotBGData[] _slotBGData;

    [SerializeField] 
    private Sprite _defaultBGSprite;

    #endregion

    #region Private Data Classes & Enums

    [System.Serializable]
    private class SlotBGData
    {
        public Sprite BGSprite;
        public Direction[] Directions;
    }
    
    public enum Direction
    {
        Up,
        Down,
        Left,
        Right
    }

    #endregion

    #region Validation

    // This method is for testing that each combination of adjacent slot states results in a sprite match 
    [ContextMenu("Validate")]
    private void Validate()
    {
        Array directionValues = Direction.GetValues(typeof(Direction));

        Validate(0, 0, directionValues.Length);
    }

    /// <summary>
    /// Each level sets or clears one bit and recurses, so the leaves cover all 2^n patterns; with
    /// four directions that is 16 patterns, from 0 to 15.
    /// </summary>
    private void Validate(int bitPattern, int bitIndex, int directionCount)
    {
        int bit0 = bitPattern;

        int bit1 = bitPattern | (1 << bitIndex);

        if (bitIndex >= directionCount - 1)
        {
            CheckResult(bit0, directionCount);
            CheckResult(bit1, directionCount);
        }
        else
        {
            Validate(bit1, bitIndex + 1, directionCount);
            Validate(bit0, bitIndex + 1, directionCount);
        }
    }

    private void CheckResult(int bitPattern, int directionCount)
    {
        HashSet<Direction> directions = new HashSet<Direction>();

        for (int i = 0; i < directionCount; i++)
        {
            // Bit i stands for the Direction with value i, so pattern 5 (binary 0101) becomes Up
            // and Left.
            int test = bitPattern & (1 << i);

            if (test != 0)
            {
                directions.Add((Direction)i);
            }
        }

        SlotBGData data = GetBGData(directions);

        if (data == null)
        {
            string logError = "BG Data is null. Directions: " + GetDirectionString(directions);
            Debug.LogError(logError);
        }
    }

    #endregion
}
