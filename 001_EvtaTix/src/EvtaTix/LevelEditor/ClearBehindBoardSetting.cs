/*
 * Edits the target of the JELLY_BLOCKER objective and can fill it from the board's layered
 * behind-board blockers. OnEnable picks which objective set to edit: the editor's current
 * objectives for a scrolling board, or the selected board's own objectives otherwise. DrawUI makes
 * sure the key exists and shows its value, and OnInputEnd parses the field back into the
 * objective.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    using Match.Core;

    public class ClearBehindBoardSetting : MonoBehaviour {
        [SerializeField]
        private InputField _targetInput;

        private BoardProfile _currentBoard;
        private LevelObjective _currentObjective;

        void OnEnable() {
            SingleLevelProfile levelProfile = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = levelProfile.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
            if (levelProfile.BoardType == GameBoardType.ScrollingBoard) {
                _currentObjective = LevelEditorManager.Instance.CurrentObjectives;
            }
            else {
                _currentObjective = _currentBoard.BoardObjectives;
            }
            DrawUI();
        }

        private void DrawUI() {
            // A missing key is added with target 0, so the lookup that follows cannot fail.
            if (!_currentObjective.Objectives.ContainsKey("JELLY_BLOCKER")) {
                _currentObjective.Objectives.Add("JELLY_BLOCKER", 0);
            }
            _targetInput.text = _currentObjective.Objectives["JELLY_BLOCKER"].ToString();
        }

        public void OnInputEnd() {
            int target = 0;
            try {
                target = int.Parse(_targetInput.text);
            }
            catch {
                Debug.LogError("Cannot parse target");
                target = 0;
            }
            _currentObjective.Objectives["JELLY_BLOCKER"] = target;
            DrawUI();
        }

        public void CountAllLayers() {
            int count = 0;
            BehindBoardPieceInfo info;
            // The layers are always counted on the selected board, even when the objective set
            // came from the editor for a scrolling board.
            var behindBoardPieces = _currentBoard.BehindBoardPieces;
            int len, wid;
            len = behindBoardPieces.GetLength(0);
            wid = behindBoardPieces.GetLength(1);
            for (int i = 0; i < len; i++) {
                for (int j = 0; j < wid; j++) {
                    info = behindBoardPieces[i, j];
                    // Empty cells and other piece types are skipped, and each matching cell adds
                    // its Layer; for example, cells with 2 and 3 layers give 5.
                    if (info == null || info.Type != BoardPieceType.MLayeredBehindBoardBlocker) continue;
                    count += info.Layer;
                }
            }
            _targetInput.text = count.ToString();
            // The sum goes through the field and OnInputEnd, so it is stored in the same objective
            // the user edits by hand.
            OnInputEnd();
        }
    }
}
