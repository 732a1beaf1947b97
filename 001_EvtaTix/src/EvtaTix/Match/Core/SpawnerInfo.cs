/*
 * Spawner data serialized to XML: the position comes from the base, plus a special flag, per-color
 * weights and preset piece spawn percentages. A special spawner's constructor deep-copies the
 * weight array and every piece entry, while a non-special one leaves both null.
 * GetColorCumulativeProb and GetSpawnCumulativeProb turn the raw weights and percentages into the
 * cumulative tables that Spawner draws from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using EvtaTix.Constants;
using EvtaTix.Utilities;

namespace EvtaTix.Match.Core
{
    public class SpawnerInfo : ObjectInfo
    {
        private bool _isSpecial;

        /// <summary>
        /// The parameterless constructor lets XmlSerializer create instances before filling their
        /// properties.
        /// </summary>
        public SpawnerInfo()
        {
        }

        public SpawnerInfo(int row, int col, bool isSpecial = false, float[] colorWeights = null, List<KeyValuePair<BoardPieceInfo, float>> spawnTable = null)
            :base(row, col, "Spawner")
        {
            IsSpecial = isSpecial;

            // When isSpecial is true, both colorWeights and spawnTable must be non-null. Each
            // BoardPieceInfo is copied, so the new info shares no piece objects with its source.
            if (IsSpecial)
            {
                ColorWeights = new float[colorWeights.Length];
                PresetPieceSpawnPercentage = new List<KeyValuePair<BoardPieceInfo, float>>();
                colorWeights.CopyTo(ColorWeights, 0);

                foreach (KeyValuePair<BoardPieceInfo, float> entry in spawnTable)
                {
                    KeyValuePair<BoardPieceInfo, float> pair = new KeyValuePair<BoardPieceInfo, float>(new BoardPieceInfo(entry.Key), entry.Value);
                    PresetPieceSpawnPercentage.Add(pair);
                }
            }
        }

        public SpawnerInfo(SpawnerInfo info)
            :this(info.Row, info.Column, info.IsSpecial, 
            info.ColorWeights, info.PresetPieceSpawnPercentage)
        {
        }

        [XmlAttribute("s")]
        public bool IsSpecial
        {
            get
            {
                return _isSpecial;
            }
            set
            {
                _isSpecial = value;
            }
        }

        /// <summary>
        /// Omitted from the XML when null, through ShouldSerializeColorWeights below.
        /// </summary>
        [XmlArrayItem("cw")]
        [XmlArray("col_weights")]
        public float[] ColorWeights { get; set; }

        [XmlArrayItem(typeof(PercentageEntry))]
        [XmlArray("spawn_percentage")]
        public List<KeyValuePair<BoardPieceInfo, float>> PresetPieceSpawnPercentage { get; set; }

        /// <summary>
        /// Each weight is divided by the total of all weights and accumulated, so the last value
        /// reaches 1. For example, weights {2,0,0,0,0,2} sum to 4 and give 0.5, 0.5, 0.5, 0.5, 0.5,
        /// 1.0. The loop reads TotalColor entries, so ColorWeights must have at least that many.
        /// </summary>
        public float[] GetColorCumulativeProb()
        {
            float sum = 0;
            float[] colorCumulativeProb = new float[Constants.Constants.TotalColor];
            float length = ColorWeights.Sum();
            if(length == 0)
            {
                DebugLog.LogError("All color weights are set to 0, will reset to 1");
                // All-zero weights are overwritten in place with 1 each and divided by 6.
                ColorWeights = ColorWeights.Select(w => w = 1).ToArray();
                length = 6f;
            }
            for (int i = 0; i < Constants.Constants.TotalColor; i++)
            {
                sum += ColorWeights[i] / length; 
                colorCumulativeProb[i] = sum;
            }

            return colorCumulativeProb;
        }

        public List<KeyValuePair<BoardPieceInfo, float>> GetSpawnCumulativeProb()
        {
            // Entries are sorted by ascending percentage and divided by 100 before summing. For
            // example, 10 and 5 become 0.05 for the 5% piece and then 0.15 for the 10% piece. Each
            // key is a fresh BoardPieceInfo copy.
            List<KeyValuePair<BoardPieceInfo, float>> sortedList = PresetPieceSpawnPercentage.OrderBy(x => x.Value).ToList();
            List<KeyValuePair<BoardPieceInfo, float>> cumulativeSpawnTable = new List<KeyValuePair<BoardPieceInfo, float>>();

            float cumulativeProb = 0;

            foreach (KeyValuePair<BoardPieceInfo, float> entry in sortedList)
            {
                cumulativeProb += entry.Value / 100f;
                KeyValuePair<BoardPieceInfo, float> pair = new KeyValuePair<BoardPieceInfo, float>(new BoardPieceInfo(entry.Key), cumulativeProb);
                cumulativeSpawnTable.Add(pair);
            }

            return cumulativeSpawnTable;
        }

        /// <summary>
        /// Follows XmlSerializer's ShouldSerialize pattern, so null lists are left out of the XML.
        /// </summary>
        public bool ShouldSerializePresetPieceSpawnPercentage()
        {
            return PresetPieceSpawnPercentage != null;
        }
		
        public bool ShouldSerializeColorWeights()
        {
            return ColorWeights != null;
        }
    }
}
