/*
 * Builds the editor's grid of slot buttons for the board currently selected in the level editor.
 * Each time the object is enabled or a BoardChangesEvent arrives, RefreshBoard reads the current
 * level and board index, resizes this RectTransform to fit the grid, removes the old buttons and
 * creates one button per cell.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor {
    [RequireComponent(typeof(GridLayoutGroup))]
    public class BoardEditorController : MonoBehaviour {
        [SerializeField]
        private GameObject _slotButton;

        private GridLayoutGroup _layout;
        private int _rowCount;
        private int _colCount;
        private BoardProfile _currentBoard;
        private SingleLevelProfile _currentLevel;

        void Awake() {
            _layout = GetComponent<GridLayoutGroup>();
            // The listener stays registered from Awake until OnDestroy, so a board change rebuilds
            // the grid whether or not this object is enabled.
            Events.Instance.AddListener<BoardChangesEvent>(OnBoardChanges, false);
        }

        void OnDestroy() {
            Events.Instance.RemoveListener<BoardChangesEvent>(OnBoardChanges);
        }

        void OnEnable() {
            RefreshBoard();
        }

        private void RefreshBoard() {
            _currentLevel = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = _currentLevel.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];
            _rowCount = _currentBoard.RowCount;
            _colCount = _currentBoard.ColumnCount;

            // Only the cell size counts here. For example, 8 columns of 64-unit cells give a width
            // of 512, and a fractional cell size is truncated by the int cast.
            int xSize = _colCount * (int)_layout.cellSize.x;
            int ySize = _rowCount * (int)_layout.cellSize.y;
            RectTransform rectTransform = transform as RectTransform;
            rectTransform.sizeDelta = new Vector2(xSize, ySize);

            // Unity defers Destroy to the end of the frame, so the old buttons remain children
            // until then and the new ones are added after them.
            DestroyAllChildren();
            // Rows form the outer loop and columns the inner loop, and each button is told its own
            // row i and column j on the shared board.
            for (int i = 0; i < _rowCount; i++) {
                for (int j = 0; j < _colCount; j++) {
                    GameObject button = Instantiate(_slotButton);
                    button.GetComponent<SlotButton>().Init(i, j, _currentBoard);
                    button.transform.SetParent(transform);
                }
            }
        }

        private void DestroyAllChildren() {
            foreach (Transform child in transform) {
                Destroy(child.gameObject);
            }
        }

        private void OnBoardChanges(BoardChangesEvent msg) {
            RefreshBoard();
        }
    }
}
