/*
 * Edits the objective table of the level being edited, where each objective pairs a piece name
 * from the dropdown with a target count and the table holds at most four keys. OnEnable picks
 * which objective collection to edit and draws it. AddObjective and DeleteObjective change that
 * collection and redraw the whole table after each change. The CountAndAdd methods count one kind
 * of piece on the current board, select a fixed dropdown entry, write the count into the target
 * field and run the same add path, so a count replaces any target already stored under that
 * entry's label.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    public class GenericSetting : MonoBehaviour
    {
        [SerializeField] private Dropdown _pieceDropdown = default;

        [SerializeField] private InputField _targetInput = default;

        [SerializeField] private GameObject _tableEntryPrefab = default;

        [SerializeField] private Transform _table = default;

        private SingleLevelProfile _currentLevel;

        private BoardProfile _currentBoard;

        /// <summary>
        /// Set in OnEnable, and every add, delete and redraw below works through it, so those
        /// methods need OnEnable to have run first.
        /// </summary>
        private LevelObjective _currentObjectives;

        private void OnEnable()
        {
            // Level and board are read again on each enable, so reopening the panel follows any
            // change to the current level or board index.
            _currentLevel = SingletonGameObject<LevelManager>.Instance.CurrentLevelInfo;
            _currentBoard = _currentLevel.LevelBoards[SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx];

            // Scrolling levels keep their objectives on the editor manager instead of on a board;
            // the board's own objectives are used for every other board type.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard)
            {
                _currentObjectives =
                    SingletonGameObject<LevelEditorManager>.Instance.CurrentObjectives;
            }
            else
            {
                _currentObjectives = _currentBoard.BoardObjectives;
            }

            DrawAllObjectives();
        }

        public void AddObjective()
        {
            // The visible label of the selected option is the objective key, so two options with
            // the same label share one objective.
            var target = _pieceDropdown.options[_pieceDropdown.value].text;

            // Caps the table at four keys. Once four exist, a new key is ignored without a redraw,
            // but an existing key can still get a new target. Example: with four keys, picking one
            // of them updates it, while picking a fifth does nothing.
            if (_currentObjectives.Objectives.Count >= 4 && !_currentObjectives.Objectives.ContainsKey(target))
            {
                return;
            }

            var targetCount = 0;

            // A blank or non-numeric target logs an error and falls back to 0, and the objective
            // is still stored with that 0.
            try
            {
                targetCount = int.Parse(_targetInput.text);
            }
            catch
            {
                Debug.LogError("Cannot parse objective targets");
                targetCount = 0;
            }

            // An existing key has its target overwritten instead of being added a second time.
            if (_currentObjectives.Objectives.ContainsKey(target))
            {
                _currentObjectives.Objectives[target] = targetCount;
            }
            else
            {
                _currentObjectives.Objectives.Add(target, targetCount);
            }

            DrawAllObjectives();
        }

        private void DrawAllObjectives()
        {
            // Clears every row before rebuilding. Unity's Destroy takes effect at the end of the
            // frame, so destroying children inside this loop does not disturb the enumeration.
            foreach (Transform child in _table)
            {
                Destroy(child.gameObject);
            }

            foreach (var objective in _currentObjectives.Objectives)
            {
                // One row per objective, each given DeleteObjective as its callback for removing
                // an entry by key.
                var newEntry = Instantiate(_tableEntryPrefab);
                newEntry.GetComponent<TableEntry>().Init(objective, DeleteObjective);
                newEntry.transform.SetParent(_table);
            }
        }

        private void DeleteObjective(string key)
        {
            // An unknown key is ignored and nothing is redrawn.
            if (_currentObjectives.Objectives.ContainsKey(key))
            {
                _currentObjectives.Objectives.Remove(key);
                DrawAllObjectives();
            }
        }

        /// <summary>
        /// Runs after a CountAndAdd method has set the dropdown value in code. The shown label is
        /// refreshed first so it matches the entry that AddObjective reads. The target field is
        /// cleared afterwards so the count is not left behind for the next manual add.
        /// </summary>
        private void AddObjectiveAndRefreshDropdown()
        {
            _pieceDropdown.RefreshShownValue();
            AddObjective();
            _targetInput.text = string.Empty;
        }

        public void CountAndAddImmovableBlockers()
        {
            // Sums layers, not pieces, over multi-layered blockers that are not movable, skipping
            // null cells and other types. Example: two such blockers with layers 2 and 3 give a
            // target of 5.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.MultiLayeredBlocker || b.IsMovable)
                        continue;

                    count += b.Layer;
                }
            }

            // A fixed dropdown index whose label becomes the objective key, so reordering the
            // options sends the count to a different key.
            _pieceDropdown.value = 6;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddMovableBlockers()
        {
            // Same layer sum as the immovable version, but only for movable multi-layered
            // blockers.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.MultiLayeredBlocker || !b.IsMovable)
                        continue;

                    count += b.Layer;
                }
            }

            _pieceDropdown.value = 7;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddCageBlockers()
        {
            var count = 0;

            // Cages are read from AboveBoardPieces instead of BoardPieces and are summed by layer.
            var board = _currentBoard.AboveBoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.Cage)
                        continue;

                    count += b.Layer;
                }
            }

            _pieceDropdown.value = 10;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddObjectCreatorBlockers()
        {
            // Adds one per object creator cell and ignores any Layer value, so three object
            // creators give 3.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.ObjectCreator)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 11;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddColorChangingBlockers()
        {
            // Adds one for each color-changing blocker.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.ColorChangingBlocker)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 12;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddColorImmovableBlockers()
        {
            // Adds one for each ColorImmovable piece.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.ColorImmovable)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 13;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAdd2x2Blockers()
        {
            // Summed by Layer, so each cell that holds a TwoByTwoImmovable piece adds its layer
            // value.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.TwoByTwoImmovable)
                        continue;

                    count += b.Layer;
                }
            }

            _pieceDropdown.value = 14;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }

        public void CountAndAddDualColorMovableBlockers()
        {
            // Adds one for each dual-color movable piece.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.DualColorMovable)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 16;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }
        
        public void CountAndAddLighthouseBlockers()
        {
            // Adds one for each lighthouse blocker cell.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.LighthouseBlocker)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 17;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }
        
        public void CountAndAddFilmcanisterBlockers()
        {
            // Adds one for each film canister blocker cell. As with every CountAndAdd method, a
            // count of 0 is still stored unless the four-key cap blocks the new key.
            var count = 0;

            var board = _currentBoard.BoardPieces;

            for (var i = 0; i < board.GetLength(0); i++)
            {
                for (var j = 0; j < board.GetLength(1); j++)
                {
                    var b = board[i, j];

                    if (b == null || b.Type != BoardPieceType.FilmCanisterBlocker)
                        continue;

                    count++;
                }
            }

            _pieceDropdown.value = 18;
            _targetInput.text = count.ToString();

            AddObjectiveAndRefreshDropdown();
        }
    }
}
