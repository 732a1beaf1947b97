/*
 * Creates new pieces at its own board cell when Spawn is called. Init copies the info, registers
 * with the board, caches the current session, and picks the cumulative probability tables: its own
 * when the info is special, otherwise the board's shared ones. Spawn first rules out unusable
 * cells, then takes a queued piece from the board. If the queue is empty, it spawns a collectible
 * when allowed, otherwise a preset piece drawn from the spawn table or a gem of random color.
 * After a spawn it decrements the board's empty-slot count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace EvtaTix.Match.Core
{
    public class Spawner : MonoBehaviour
    {
        #region public class members

        
        public Transform CachedTransform
        {
            get { return _thisTransform; }
        }

        public SpawnerInfo Info { get; set; }

        #endregion

        #region private member variables

        /// <summary>
        /// Stays false with type 1 until SetAsCollectibleSpawner is called; Init resets both
        /// values.
        /// </summary>
        private bool _isCollectibleSpawner;
        private int _collectibleType;
        // board this spawner belongs to
        private Board _board;
        private BoardSessionManager _session;

        // array containing cumulative color loot probability
        private float[] _colorProb;

        // array containing cumulative preset piece spawn probability
        private List<KeyValuePair<BoardPieceInfo, float>> _spawnTable;

        // cached transform of the gameobject
        private Transform _thisTransform;

        #endregion

        #region MonoBehaviour callbacks

        /// <summary>
        /// gameobject callback on creation
        /// </summary>
        private void Awake()
        {
            Setup();
        }

        #endregion

        /// <summary>
        /// Setup variables from serialized inspector data
        /// </summary>
        private void Setup()
        {
            if (_thisTransform == null)
            {
                _thisTransform = GetComponent<Transform>();
            }
        }

        /// <summary>
        /// Initialize spawner
        /// </summary>
        /// <param name="board">board this spawner belongs to</param>
        /// <param name="info">stores spawner information data</param>
        public virtual void Init(Board board, SpawnerInfo info)
        {
            _isCollectibleSpawner = false;
            _collectibleType = 1;
            _board = board;

            Info = new SpawnerInfo(info);

            AddToBoard();

            // The session is read once here, so Init needs BoardManager's CurrentSession to be set
            // beforehand.
            _session = BoardManager.Instance.CurrentSession;

            // A special spawner builds its own tables from its info; otherwise it holds references
            // to the board's arrays.
            if(Info.IsSpecial)
            {
                _colorProb = Info.GetColorCumulativeProb();
                _spawnTable = Info.GetSpawnCumulativeProb();
            }

            else
            {
                _colorProb = _board.BoardColorCumulativeProb;
                _spawnTable = _board.PresetSpawnCumulativeProb;
            }
        }

        public void SetAsCollectibleSpawner(int type)
        {
            _isCollectibleSpawner = true;
            _collectibleType = type;
        }

        /// <summary>
        /// Add a spawner to the parent board
        /// </summary>
        private void AddToBoard()
        {
            if (_board != null)
            {
                _board.SetSpawner(Info.Row, Info.Column, this);
            }
        }

        /// <summary>
        /// Spawn Normal BoardPiece
        /// </summary>
        protected virtual void SpawnPiece()
        {
            BoardPieceInfo pieceToSpawn = CanSpawnPresetPiece();
            if (pieceToSpawn == null)
            {
                // Once the level has succeeded, the board's original color table permanently
                // replaces _colorProb for this spawner.
                if (_session.IsLevelSucceed)
                {
                    _colorProb = _board.OriginalBoardColorCumulativeProb;
                }
                BoardPieceColor color = BoardPieceUtilities.SpawnRandomColor(_colorProb);

                // A fallback gem is created with 1 in the same argument position where
                // SpawnCollectible passes _collectibleType.
                BoardPieceInfo pieceInfo = new BoardPieceInfo(Info.Row, Info.Column, 1, BoardPieceType.Gem, color, true, true, null);
                SpawnPiece(pieceInfo);
            }
            else
            {
                SpawnPiece(pieceToSpawn);
            }
        }

        /// <summary>
        ///  Spawn piece using the supplies <code>BoardPieceInfo</code>
        /// </summary>
        /// <param name="pieceToSpawn">BoardPieceInfo containing instructions about how to spawn the piece</param>
        protected virtual void SpawnPiece(BoardPieceInfo pieceToSpawn)
        {
            // Row and column are written onto the passed info itself; a preset entry is the
            // table's own BoardPieceInfo, not a copy.
            pieceToSpawn.Row = Info.Row;
            pieceToSpawn.Column = Info.Column;
            BoardManager.Instance.SpawnPieceOnBoard(pieceToSpawn);
        }

        /// <summary>
        /// Spawn Collectible
        /// </summary>
        protected virtual void SpawnCollectible()
        {
            BoardPieceInfo pieceInfo = new BoardPieceInfo(Info.Row, Info.Column, _collectibleType, BoardPieceType.Collectible, BoardPieceColor.NoColor, false, true, null);
            SpawnPiece(pieceInfo);
            // The board's collectible count goes up after each collectible spawn and is checked
            // against the limits in CanSpawnCollectible.
            ++_board.CollectibleCount;
        }

        /// <summary>
        /// Spawn preset piece (if any)
        /// </summary>
        /// <returns>Returns the piece to spawn, or <code>null</code> if no preset piece is scheduled to spawn</returns>
        private BoardPieceInfo CanSpawnPresetPiece()
        {
            // No preset piece is drawn without a table or after the level has succeeded.
            if (_spawnTable == null || _session.IsLevelSucceed)
            {
                return null;
            }

            // The table holds ascending cumulative values, and the first entry above the draw
            // wins. With entries of 5% and 10% (0.05 and 0.15), a draw of 0.10 picks the second
            // entry, while a draw of 0.20 returns null and a random gem spawns instead.
            float floatValue = SingletonGameObject<RandomNumberManager>.Instance.GenerateFloat(true);

            foreach (KeyValuePair<BoardPieceInfo, float> piecePair in _spawnTable)
            {
                if (floatValue < piecePair.Value)
                {
                    return piecePair.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Spawn Piece
        /// </summary>
        public bool Spawn()
        {
            // An occupied, invisible or blocked cell reports false and spawns nothing.
            if (_board.GetPiece(Info.Row, Info.Column) != null || _board.GetSlot(Info.Row, Info.Column).Info.Invisible || _board.GetSlot(Info.Row, Info.Column).IsBlocked)
            {
                return false;
            }

            // A locked slot reports true even though nothing spawns and EmptySlotCount is left
            // unchanged.
            if(_board.GetSlot(Info.Row, Info.Column).IsLocked)
            {
                return true;
            }

            // check if there are scheduled pieces to spawn
            if (_board.BoardSpawnQueue != null && _board.BoardSpawnQueue.Count != 0)
            {
                BoardPieceInfo pieceInfoFromQueue = _board.BoardSpawnQueue.Dequeue();
                SpawnPiece(pieceInfoFromQueue);
            }

            else
            {
                if (_isCollectibleSpawner)
                {
                    if (CanSpawnCollectible())
                    {
                        SpawnCollectible();
                    }

                    else
                    {
                        SpawnPiece();						
                    }
                }

               else
               {
                    SpawnPiece();				
               }
            }

            // The decrement stops at zero, so the count never goes negative.
            if(_board.EmptySlotCount > 0)
            {
                _board.EmptySlotCount--;
            }

            return true;
        }

        /// <summary>
        /// check if possible to spawn collectiable item
        /// </summary>
        private bool CanSpawnCollectible()
        {
            // A collectible needs Collection mode, a level not yet won, a count below the session
            // maximum, exactly one empty slot left, and a count below the current target. For
            // example, with a target of 3 and 3 collectibles already on the board, this returns
            // false.
            if (_session.IsLevelSucceed || _session.Mode != GameMode.Collection)
            {
                return false;
            }

            if (_board.CollectibleCount >= _session.MaxAllowedCollectiblesOnBoard)
            {
                return false;
            }

            if (_board.EmptySlotCount != 1)
            {
                return false;
            }

            if (_session.CurrentBoardType == GameBoardType.SingleBoard)
            {
                // Only the first entry of the target collection is compared; single boards use
                // TotalTargets, while scrolling and multiple boards use CurrentTargets.
                if (_board.CollectibleCount >= _session.TotalTargets.First().Value)
                {
                    return false;
                }
            }

            if (_session.CurrentBoardType == GameBoardType.ScrollingBoard || 
                _session.CurrentBoardType == GameBoardType.MultipleBoards)
            {
                if (_board.CollectibleCount >= _session.CurrentTargets.First().Value)
                {
                    return false;
                }
            }

            return true;
        }

        private void OnDestroy()
        {
            _board = null;
            Info = null;
        }
    }
}
