/*
 * Checks a level profile for incomplete booster setup, a gravity flag that disagrees with the
 * slots, and a collectible-following scrolling board without a path. It adds a warning for each
 * failure. RunTests clears the shared static Warnings list and combines every check's result, so
 * callers read Warnings after it returns.
 */
using System.Collections.Generic;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;

public class LevelUnitTests
{
    /// <summary>
    /// Static and shared by all callers, and its contents belong to the most recent RunTests call.
    /// </summary>
    public static List<string> Warnings = new List<string>();

    public static bool RunTests(LevelProfile level)
    {
        Warnings.Clear();
        bool isFine = true;

        // The &= operator does not short-circuit, so every check runs and adds its warning even
        // after an earlier check fails.
        isFine &= VerfiyBoosters(level);
        isFine &= VerfiyPrelevelBoosters(level);
        isFine &= VerifyGravityFlag(level);
        isFine &= VerifyPrelevelScrollingSetting(level);

        return isFine;
    }

    static bool VerfiyBoosters(LevelProfile level)
    {
        // A missing list, or fewer than five allowed boosters, counts as incomplete.
        if (level.AllowedBoosters == null || level.AllowedBoosters.Count < 5)
        {
            Warnings.Add("Boosters are not fully set in the level");
            return false;
        }

        return true;
    }

    static bool VerfiyPrelevelBoosters(LevelProfile level)
    {
        if (level.PrelevelBoosters == null || level.PrelevelBoosters.Count < 3)
        {
            Warnings.Add("Prelevel boosters are not fully set in the level");
            return false;
        }

        return true;
    }

    static bool VerifyGravityFlag(LevelProfile level)
    {
        var hasGravity = DoesLevelHaveGravitySlots(level);
        var flagged = (level.BoardVariationBitmask & ((uint)BoardVariations.SPECIFIC_GRAVITY)) != 0;
        // Passes only when slot gravity and the bitmask flag agree. Example: a slot with non-down
        // gravity but the flag clear gives true ^ false, so the check fails.
        var result = !(hasGravity ^ flagged);
        if (!result) { Warnings.Add("Gravity flag is not properly set in the level"); }
        return result;
    }

    static bool DoesLevelHaveGravitySlots(LevelProfile level)
    {
        foreach (SingleLevelProfile p in level.AllLevelVariations)
        {
            foreach (BoardProfile b in p.LevelBoards)
            {
                SlotInfo s;
                var slotArray = b.Slots;
                int cols = slotArray.GetLength(0);
                int rows = slotArray.GetLength(1);
                for (int col = 0; col < cols; ++col)
                {
                    for (int row = 0; row < rows; ++row)
                    {
                        s = slotArray[col, row];
                        // Empty slot cells are skipped, and the scan stops at the first slot whose
                        // gravity is not Down.
                        if (s == null) { continue; }
                        if (s.GravityDirection != Gravity.Down)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    static bool VerifyPrelevelScrollingSetting(LevelProfile level)
    {
        foreach (SingleLevelProfile p in level.AllLevelVariations)
        {
            if (p.BoardType != GameBoardType.ScrollingBoard
                || p.ScrollingPath.Type != ScrollingBoardType.CollectibleFollowing)
            {
                continue;
            }

            // Returns at the first collectible-following scrolling variation with no path nodes,
            // so this check adds at most one warning.
            if (p.ScrollingPath.ObjectivePaths.Count == 0)
            {
                Warnings.Add("No scrolling path set for collectible following scrolling board");
                return false;
            }
        }

        return true;
    }
}
