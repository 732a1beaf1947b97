/*
 * Lets the level editor change how many spawn rows the selected board has. Refresh shows the
 * current count from the board picked through LevelManager and LevelEditorManager. Apply re-reads
 * that board, parses the field, rebuilds the spawn piece grid at the new size, raises
 * NewBoardEvent and then refreshes the field.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    public class SpawnPieceController : MonoBehaviour
    {
        [SerializeField] private InputField _rowInput;

        private SingleLevelProfile _currentLevel;
        private BoardProfile _currentBoard;

        public void OnEnable()
        {
            Refresh();
        }

        public void Refresh()
        {
            _currentLevel = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = _currentLevel.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];

            _rowInput.text = _currentBoard.SpawnRows.ToString();
        }

        public void Apply()
        {
            _currentLevel = LevelManager.Instance.CurrentLevelInfo;
            _currentBoard = _currentLevel.LevelBoards[LevelEditorManager.Instance.CurrentBoardIdx];

            int oldRows = _currentBoard.SpawnRows;

            int newRows;
            // Text that does not parse leaves the board untouched, and the field keeps what was
            // typed.
            if (!int.TryParse(_rowInput.text, out newRows))
            {
                return;
            }

            _currentBoard.SpawnRows = newRows;

            var oldSpawnPieces = _currentBoard.SpawnPieces;
            _currentBoard.SpawnPieces = new BoardPieceInfo[newRows, _currentBoard.ColumnCount];
            // Copies only the rows below both the old and the new count, with every column, since
            // the column count stays the same. For example, going from 3 to 5 rows copies rows 0
            // to 2 and leaves rows 3 and 4 at their defaults, while going from 5 to 2 keeps rows 0
            // and 1.
            for (int i = 0; i < newRows && i < oldRows; i++)
            {
                for (int j = 0; j < _currentBoard.ColumnCount; j++)
                {
                    _currentBoard.SpawnPieces[i, j] = oldSpawnPieces[i, j];
                }
            }

            Events.Instance.Raise(new NewBoardEvent());

            Refresh();
        }
    }
}
