/*
 * Edits the collection objective of the selected board for the current region: its target, how
 * many collectibles start on the board, and how many may be on it at once. DrawUI fills the three
 * fields from the board's objectives, creating the region's key with 0 when it is missing.
 * OnInputEnd parses the fields back and redraws.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    public class CollectionMode : MonoBehaviour {
        [SerializeField]
        private InputField _targetInput;
        [SerializeField]
        private InputField _initialCountInput;
        [SerializeField]
        private InputField _maxAllowedInput;

        private BoardProfile _currentBoard;
        private string _collectibleKey;

        void OnEnable () {
            _currentBoard = LevelManager.Instance.CurrentLevelInfo.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
            // Including the region id in the key keeps each region's target separate, e.g.
            // COLLECTIBLE_PIECE_1.
            _collectibleKey = string.Format("COLLECTIBLE_PIECE_{0}", LevelEditorManager.Instance.CurrentRegionId);
            DrawUI();
        }

        private void DrawUI() {
            LevelObjective criteria = _currentBoard.BoardObjectives;
            if (!criteria.Objectives.ContainsKey(_collectibleKey)) {
                criteria.Objectives.Add(_collectibleKey, 0);
            }
            _targetInput.text = criteria.Objectives[_collectibleKey].ToString();
            _initialCountInput.text = criteria.CollectibleInitalCount.ToString();
            _maxAllowedInput.text = criteria.CollectibleMaxAllowedOnBoard.ToString();
        }

        public void OnInputEnd() {
            int target, initialCount, maxAllowed = 0;
            LevelObjective criteria = _currentBoard.BoardObjectives;
            try {
                target = int.Parse(_targetInput.text);
                initialCount = int.Parse(_initialCountInput.text);
                maxAllowed = int.Parse(_maxAllowedInput.text);
            }
            catch {
                Debug.LogError("Cannot parse input");
                // The three values are parsed in order, and a single failure resets all three to
                // 0, including any that had already parsed. For example, a bad max-allowed entry
                // also zeroes a valid target.
                initialCount = target = maxAllowed = 0;
            }
            criteria.Objectives[_collectibleKey] = target;
            criteria.CollectibleInitalCount = initialCount;
            criteria.CollectibleMaxAllowedOnBoard = maxAllowed;
            DrawUI();
        }
    }
}
