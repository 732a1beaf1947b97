using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// One difficulty variation of a level: its boards, moves, game mode and board layout.
    /// </summary>
    public class SingleLevelProfile
    {
        public SingleLevelProfile()
        {
            LevelBoards = new List<BoardProfile>();
            ScrollingPath = new ScrollingBoardPaths();
            NextBoardSide = Side.Right;
        }

        /// <summary>
        /// A deep copy made through the level file format, so no board data is shared.
        /// </summary>
        public SingleLevelProfile(SingleLevelProfile other)
        {
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(other, LevelDataParser.Settings), this, LevelDataParser.Settings);
        }

        public int LevelID { get; set; }

        /// <summary>
        /// 1-based; the variation sits at index DifficultyID - 1 of its level.
        /// </summary>
        public int DifficultyID { get; set; }

        public int Moves { get; set; }

        public GameMode GameType { get; set; }

        public GameBoardType BoardType { get; set; }

        public List<BoardProfile> LevelBoards { get; set; }

        public ScrollingBoardPaths ScrollingPath { get; set; }

        public int MinVisibleRow { get; set; }

        public int MinVisibleColumn { get; set; }

        /// <summary>
        /// The side the next board of a multi-board level lies on.
        /// </summary>
        public Side NextBoardSide { get; set; }

        /// <summary>
        /// Matched pieces that fill the character's power.
        /// </summary>
        public int PiecesToChargePower { get; set; }

        /// <summary>
        /// The loss prevention settings the level editor keeps beside the level's own: colour weights
        /// (blue, red, yellow, orange, green, purple), objectives, and on a scrolling board the objectives
        /// of each node of its path.
        /// </summary>
        public float[] LossPreventionColorWeights { get; set; }

        public LevelObjective LossPreventionObjectives { get; set; }

        public List<Dictionary<string, int>> LossPreventionGenericScrollingObjectives { get; set; }

        /// <summary>
        /// Every objective of the level summed by content id: those of each board and, on a
        /// scrolling board, those of each step of its path.
        /// </summary>
        public Dictionary<string, int> GetTotalTargets()
        {
            Dictionary<string, int> targets = new Dictionary<string, int>();
            foreach (BoardProfile board in LevelBoards)
            {
                AddTargets(targets, board.BoardObjectives);
            }

            if (BoardType == GameBoardType.ScrollingBoard && ScrollingPath != null)
            {
                foreach (ObjectiveScrollingNode node in ScrollingPath.ObjectivePaths)
                {
                    AddTargets(targets, node.Objective);
                }
            }

            return targets;
        }

        private static void AddTargets(Dictionary<string, int> targets, LevelObjective objective)
        {
            if (objective == null)
            {
                return;
            }

            foreach (KeyValuePair<string, int> target in objective.Objectives)
            {
                int count;
                targets.TryGetValue(target.Key, out count);
                targets[target.Key] = count + target.Value;
            }
        }
    }
}
