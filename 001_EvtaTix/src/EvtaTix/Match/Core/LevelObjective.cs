using System.Collections.Generic;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// What a board (or a step of a scrolling path) asks for: a count per objective content id,
    /// and for collection levels how many collectibles may be on the board at once.
    /// </summary>
    public class LevelObjective
    {
        public LevelObjective()
        {
            Objectives = new Dictionary<string, int>();
        }

        public LevelObjective(LevelObjective other)
        {
            Objectives = new Dictionary<string, int>(other.Objectives);
            CollectibleMaxAllowedOnBoard = other.CollectibleMaxAllowedOnBoard;
            CollectibleInitalCount = other.CollectibleInitalCount;
        }

        public Dictionary<string, int> Objectives { get; set; }

        public int CollectibleMaxAllowedOnBoard { get; set; }

        public int CollectibleInitalCount { get; set; }

        /// <summary>
        /// The objectives as a level's preview lists them, e.g. "RED_PIECE 15, YELLOW_PIECE 15".
        /// </summary>
        public override string ToString()
        {
            var objectives = new List<string>();
            foreach (KeyValuePair<string, int> objective in Objectives)
            {
                objectives.Add(objective.Key + " " + objective.Value);
            }
            return string.Join(", ", objectives);
        }

        /// <summary>
        /// No objectives and no collectible counts, as a new objective starts.
        /// </summary>
        public void Reset()
        {
            Objectives = new Dictionary<string, int>();
            CollectibleMaxAllowedOnBoard = 0;
            CollectibleInitalCount = 0;
        }
    }
}
