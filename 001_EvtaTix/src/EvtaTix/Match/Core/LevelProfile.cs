using System.Collections.Generic;
namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Everything a level file holds: its difficulty variations and the settings they share (the
    /// boosters allowed in and before the level, and the board variation bits).
    /// </summary>
    public class LevelProfile
    {
        public const int VariationCount = 3;

        public LevelProfile()
        {
            AllLevelVariations = new List<SingleLevelProfile>();
            AllowedBoosters = new List<BoosterType>();
            PrelevelBoosters = new List<BoosterType>();
            Tutorials = new List<TutorialData>();
            MapTutorials = new List<MapTutorialData>();
        }

        public List<SingleLevelProfile> AllLevelVariations { get; set; }

        public List<BoosterType> AllowedBoosters { get; set; }

        public List<BoosterType> PrelevelBoosters { get; set; }

        /// <summary>
        /// The level's board tutorial steps and the map's steps after it (TutorialManager).
        /// </summary>
        public List<TutorialData> Tutorials { get; set; }

        public List<MapTutorialData> MapTutorials { get; set; }

        /// <summary>
        /// Bits of BoardVariations.
        /// </summary>
        public uint BoardVariationBitmask { get; set; }

        /// <summary>
        /// The variation of a 1-based difficulty; null when the level has none.
        /// </summary>
        public SingleLevelProfile GetLevelByDifficulty(int difficulty)
        {
            int index = difficulty - 1;
            if (index < 0 || index >= AllLevelVariations.Count)
            {
                return null;
            }

            return AllLevelVariations[index];
        }

        /// <summary>
        /// Puts the variation in at a 1-based difficulty: it replaces the one there, or follows the last.
        /// </summary>
        public void AddNewDifficulty(SingleLevelProfile variation, int difficulty)
        {
            variation.DifficultyID = difficulty;
            int index = difficulty - 1;
            if (index < AllLevelVariations.Count)
            {
                AllLevelVariations[index] = variation;
            }
            else
            {
                AllLevelVariations.Add(variation);
            }
        }

        public SingleLevelProfile GetLevelByDifficulty(DifficultyLevel difficulty)
        {
            return GetLevelByDifficulty((int)difficulty);
        }

        /// <summary>
        /// A plain level made up from the level id, the same every time for the same id: one fully
        /// open board of random gems with spawners along its top row, a colour objective, and
        /// fewer moves and more to collect at each higher difficulty.
        /// </summary>
        public static LevelProfile GenerateRandomLevel(int levelId)
        {
            System.Random random = new System.Random(levelId);
            LevelProfile level = new LevelProfile();
            int rows = random.Next(7, Constants.Constants.VisibleBoardRowCount + 1);
            int columns = random.Next(7, Constants.Constants.VisibleBoardColCount + 1);
            BoardPieceColor targetColor = (BoardPieceColor)random.Next((int)BoardPieceColor.Blue, (int)BoardPieceColor.Purple + 1);
            string target = targetColor.ToString().ToUpperInvariant() + "_PIECE";

            for (int difficulty = 1; difficulty <= VariationCount; difficulty++)
            {
                BoardProfile board = new BoardProfile(rows, columns);
                for (int row = 0; row < rows; row++)
                {
                    for (int col = 0; col < columns; col++)
                    {
                        board.Slots[row, col] = new SlotInfo(row, col, Gravity.Down, false);
                        board.BoardPieces[row, col] = new BoardPieceInfo(row, col, 1, BoardPieceType.Gem, BoardPieceColor.RandomColor, true, true);
                    }
                }

                for (int col = 0; col < columns; col++)
                {
                    board.Spawners[rows - 1, col] = new SpawnerInfo(rows - 1, col, false, null, null);
                }

                board.BoardObjectives.Objectives[target] = 15 + 5 * difficulty;

                SingleLevelProfile variation = new SingleLevelProfile();
                variation.LevelID = levelId;
                variation.DifficultyID = difficulty;
                variation.GameType = GameMode.Generic;
                variation.BoardType = GameBoardType.SingleBoard;
                variation.Moves = 30 - 4 * difficulty;
                variation.PiecesToChargePower = 20;
                variation.LevelBoards.Add(board);
                level.AllLevelVariations.Add(variation);
            }

            return level;
        }
    }
}
