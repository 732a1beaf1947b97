/*
 * Loads the shipped first level from Resources, parses it with LevelDataParser and checks a sample
 * of the parsed values: variations, moves, mode, board size, one piece, two spawner cells, an
 * objective and a pre-level booster. It then writes the level back out, checks that the text uses
 * short keys and leaves out default values, and checks that writing is stable across a second
 * parse.
 */
using System.Linq;
using EvtaTix.Match.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Level play (001): the level files and the board.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class BoardTests
    {
        [Fact]
        public void TheShippedLevelFileRoundTripsThroughTheShortKeysOfItsContractResolver()
        {
            string file = Resources.Load<TextAsset>("Levels/Level1").text;

            LevelProfile level = LevelDataParser.ParseLevelString(file);

            Assert.Equal(3, level.AllLevelVariations.Count);
            SingleLevelProfile normal = level.GetLevelByDifficulty(DifficultyLevel.NORMAL);
            Assert.Equal(26, normal.Moves);
            Assert.Equal(GameMode.Generic, normal.GameType);
            BoardProfile board = normal.LevelBoards[0];
            Assert.Equal(8, board.RowCount);
            Assert.Equal(BoardPieceColor.Orange, board.BoardPieces[7, 1].Color);
            Assert.Equal(BoardPieceType.Gem, board.BoardPieces[7, 1].Type);
            Assert.True(board.BoardPieces[7, 1].IsMatchable);
            // Spawners holds a value only at some cells and reads null at the others, so code
            // walking the grid must check each cell for null.
            Assert.NotNull(board.Spawners[7, 0]);
            Assert.Null(board.Spawners[6, 0]);
            Assert.Equal(15, board.BoardObjectives.Objectives["RED_PIECE"]);
            Assert.Contains(BoosterType.EXTRA_MOVE, level.PrelevelBoosters);

            string written = LevelDataParser.GetLevelString(level);

            // Long names go out as the short keys; values at their defaults are left out.
            Assert.Contains("\"ALV\":", written);
            Assert.Contains("\"RC\":8", written);
            Assert.DoesNotContain("AllLevelVariations", written);
            Assert.DoesNotContain("\"IsMatchable\"", written);
            Assert.DoesNotContain("\"Mat\"", written);
            // The comparison is against the first written string, not the shipped file, so it
            // checks that a parse and write of written output gives the same text again.
            Assert.Equal(written, LevelDataParser.GetLevelString(LevelDataParser.ParseLevelString(written)));
        }
    }
}
