using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One board of a level: a grid of cells indexed [row, column] (row 0 at the bottom), what
    /// each cell holds on its layers, the board's spawning odds and its objectives.
    /// </summary>
    public class BoardProfile
    {
        public BoardProfile()
        {
            Portals = new List<PortalInfo>();
            ConveyorBelts = new List<ConveyorInfo>();
            BoardObjectives = new LevelObjective();
            SpawnQueue = new List<BoardPieceInfo>();
            ColorWeights = DefaultColorWeights();
            // Level files may leave out the collector and hidden object layers; an empty grid
            // reads as "none on any cell".
            Collectors = new CollectorInfo[0, 0];
            HiddenObjects = new HiddenObjectInfo[0, 0];
        }

        public BoardProfile(int rowCount, int columnCount) : this()
        {
            RowCount = rowCount;
            ColumnCount = columnCount;
            Slots = new SlotInfo[rowCount, columnCount];
            BoardPieces = new BoardPieceInfo[rowCount, columnCount];
            Spawners = new SpawnerInfo[rowCount, columnCount];
            BehindBoardPieces = new BehindBoardPieceInfo[rowCount, columnCount];
            AboveBoardPieces = new AboveBoardPieceInfo[rowCount, columnCount];
            Collectors = new CollectorInfo[rowCount, columnCount];
            HiddenObjects = new HiddenObjectInfo[rowCount, columnCount];
        }

        public int RowCount { get; set; }
        public int ColumnCount { get; set; }

        public SlotInfo[,] Slots { get; set; }
        public BoardPieceInfo[,] BoardPieces { get; set; }
        public SpawnerInfo[,] Spawners { get; set; }
        public BehindBoardPieceInfo[,] BehindBoardPieces { get; set; }
        public AboveBoardPieceInfo[,] AboveBoardPieces { get; set; }
        public CollectorInfo[,] Collectors { get; set; }
        public HiddenObjectInfo[,] HiddenObjects { get; set; }

        public List<PortalInfo> Portals { get; set; }
        public List<ConveyorInfo> ConveyorBelts { get; set; }

        public LevelObjective BoardObjectives { get; set; }

        /// <summary>
        /// One weight per regular colour, in BoardPieceColor order from Blue.
        /// </summary>
        public float[] ColorWeights { get; set; }

        /// <summary>
        /// Pieces spawned instead of a plain gem, each with its chance in percent.
        /// </summary>
        public List<KeyValuePair<BoardPieceInfo, float>> PresetPieceSpawnPercentage { get; set; }

        /// <summary>
        /// Pieces the spawners hand out first, in order, before random ones.
        /// </summary>
        public List<BoardPieceInfo> SpawnQueue { get; set; }

        /// <summary>
        /// Rows of preset pieces above the board, SpawnPieces[row, column], as the level editor sets them.
        /// </summary>
        public int SpawnRows { get; set; }

        public BoardPieceInfo[,] SpawnPieces { get; set; }

        /// <summary>
        /// An empty board of the size: no slots, pieces or spawners yet.
        /// </summary>
        public static BoardProfile GenerateNewBoard(int rowCount, int columnCount)
        {
            return new BoardProfile(rowCount, columnCount);
        }

        public static float[] DefaultColorWeights()
        {
            float[] weights = new float[Constants.Constants.TotalColor];
            for (int i = 0; i < weights.Length; i++)
            {
                weights[i] = 1;
            }
            return weights;
        }
    }
}
