/*
 * Shows and edits six color spawn weights, either for the selected board or, while a custom
 * spawner is being set, for the level editor's own ColorWeights array. RefreshWidgets picks the
 * array according to _isEditCustomSpawner and copies its entries into the six fields.
 * OnEditSpawner switches the mode when a CustomSpawnSettingEvent arrives, and board changes
 * refresh the fields only in board mode. OnChangeWeights parses one field and writes it back into
 * the chosen array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    using Match.Core;

    public class ColorWeightsSetting : MonoBehaviour {
        [SerializeField]
        private Text _label;
        [SerializeField]
        private InputField _redWeightsInput;
        [SerializeField]
        private InputField _blueWeightsInput;
        [SerializeField]
        private InputField _yellowWeightsInput;
        [SerializeField]
        private InputField _orangeWeightsInput;
        [SerializeField]
        private InputField _purpleWeightsInput;
        [SerializeField]
        private InputField _greenWeightsInput;
        /// <summary>
        /// This holds the array itself rather than a copy, so writes in OnChangeWeights land
        /// directly in the board profile or in the editor's array.
        /// </summary>
        private float[] _colorWeights;
        /// <summary>
        /// The component starts in board mode, and only a CustomSpawnSettingEvent changes the mode.
        /// </summary>
        private bool _isEditCustomSpawner = false;

        void Awake () {
            Events.Instance.AddListener<BoardChangesEvent>(OnBoardChanges, false);
            Events.Instance.AddListener<CustomSpawnSettingEvent>(OnEditSpawner, false);
        }

        void OnDestroy () {
            Events.Instance.RemoveListener<BoardChangesEvent>(OnBoardChanges);
            Events.Instance.RemoveListener<CustomSpawnSettingEvent>(OnEditSpawner);
        }

        void OnEnable () {
            RefreshWidgets();
        }

        private void RefreshWidgets () {
            if (!_isEditCustomSpawner) {
                BoardProfile boardProfile = LevelManager.Instance.CurrentLevelInfo.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
                _colorWeights = boardProfile.ColorWeights;
                _label.text = "Color Weights: ";
                _label.color = Color.black;
            }
            else {
                _colorWeights = LevelEditorManager.Instance.ColorWeights;
                _label.text = "Custom Spawner Color Weights: ";
                _label.color = Color.red;
            }
            // The fields read fixed positions: blue 0, red 1, yellow 2, orange 3, green 4 and
            // purple 5. The array therefore needs at least six entries.
            _redWeightsInput.text = _colorWeights[1].ToString();
            _yellowWeightsInput.text = _colorWeights[2].ToString();
            _blueWeightsInput.text = _colorWeights[0].ToString();
            _orangeWeightsInput.text = _colorWeights[3].ToString();
            _purpleWeightsInput.text = _colorWeights[5].ToString();
            _greenWeightsInput.text = _colorWeights[4].ToString();
        }

        private void OnBoardChanges (BoardChangesEvent msg) {
            // In custom-spawner mode the board's weights are not shown, so a board change leaves
            // the fields alone.
            if (_isEditCustomSpawner) return;
            RefreshWidgets();
        }

        private void OnEditSpawner (CustomSpawnSettingEvent msg) {
            // IsSet true enters custom-spawner mode and false returns to the board's weights; the
            // widgets are redrawn in either case.
            if (msg.IsSet) {
                _isEditCustomSpawner = true;
            }
            else {
                _isEditCustomSpawner = false;
            }
            RefreshWidgets();
        }


        public void OnChangeWeights (string color) {
            // color must be a BoardPieceColor name, because Enum.Parse throws on any other text.
            BoardPieceColor targetColor = (BoardPieceColor)System.Enum.Parse(typeof(BoardPieceColor), color);
            float weight = 1;
            try {
                switch (targetColor) {
                    case BoardPieceColor.Red:
                        weight = float.Parse(_redWeightsInput.text);
                        break;
                    case BoardPieceColor.Blue:
                        weight = float.Parse(_blueWeightsInput.text);
                        break;
                    case BoardPieceColor.Yellow:
                        weight = float.Parse(_yellowWeightsInput.text);
                        break;
                    case BoardPieceColor.Green:
                        weight = float.Parse(_greenWeightsInput.text);
                        break;
                    case BoardPieceColor.Orange:
                        weight = float.Parse(_orangeWeightsInput.text);
                        break;
                    case BoardPieceColor.Purple:
                        weight = float.Parse(_purpleWeightsInput.text);
                        break;
                    // A color that has no field here keeps the default weight of 1.
                    default:
                        break;
                }
            }
            catch {
                Debug.LogError("Could not parse color weights, please input numbers only");
                // A non-numeric entry also becomes weight 1, which the refresh then puts back into
                // the field.
                weight = 1;
            }
            // The slot index is the enum value minus one; for example, a color with value 3 writes
            // index 2. The refresh that follows shows whatever was stored.
            _colorWeights[(int)targetColor - 1] = weight;
            RefreshWidgets();
        }
    }
}
