/*
 * Keeps the grid of one match board with every layer placed on it, and answers the spatial
 * questions the match logic asks. Slots, pieces, spawners, behind-board and above-board pieces,
 * collectors and hidden objects each live in a [row, column] array with matching Set, Get, Remove
 * and Destroy methods. Remove clears a cell only when that exact instance is stored there, and
 * Destroy also returns the object to the pooling manager. Immovable pieces and bonus creators
 * block their slot, and each BlockSlot or UnblockSlot call on an existing slot reruns the walk
 * that finds the slots reachable from the spawners. UpdateBoard runs slot gravity and fill first
 * and spawning second, and on scrolling boards most queries are limited to CurrentVisibleArea,
 * which MoveBoard shifts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.Constants;
using EvtaTix.MatchGame.Core.Gravities;
using EvtaTix.Utilities;
using Random = UnityEngine.Random;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Every per-cell array is sized RowCount by ColCount in the constructor and indexed [row,
    /// column]. The getters return null outside that range, and the setters skip the write, with
    /// SetPiece also logging an error.
    /// </summary>
    public class Board
    {
        public int RowCount { get; private set; }
        public int ColCount { get; private set; }
        public bool IsTemporary { get; set; }
        /// <summary>
        /// Recomputed by SpawnPieces just before the spawners run: non-invisible empty slots minus
        /// the caller's unfillable count, so it goes negative when that count is larger than the
        /// number of empty slots.
        /// </summary>
        public int EmptySlotCount { get; set; }
        /// <summary>
        /// Refreshed by SpawnPieces from GetCollectibleCount right before spawning.
        /// </summary>
        public int CollectibleCount { get; set; }
        public GameBoardType BoardType { get; set; }
        /// <summary>
        /// The row and column window that the visible queries, the directional line scans and
        /// GetAoE are clipped to; on non-scrolling boards it covers the whole grid.
        /// </summary>
        public VisibleArea CurrentVisibleArea { get; set; }
        /// <summary>
        /// Running totals of the normalised color weights, one entry per color index up to
        /// TotalColor, so the last non-zero entry sits at about 1.
        /// </summary>
        public float[] BoardColorCumulativeProb { get; private set; }
        /// <summary>
        /// Pieces taken from the profile's spawn list with nulls removed, in list order; it stays
        /// null until SetSpawnQueue receives a non-null list.
        /// </summary>
        public Queue<BoardPieceInfo> BoardSpawnQueue { get; private set; }
        /// <summary>
        /// Preset pieces sorted by ascending percentage, each paired with the running sum of the
        /// percentages as a fraction of 1.
        /// </summary>
        public List<KeyValuePair<BoardPieceInfo, float>> PresetSpawnCumulativeProb { get; private set; }
        /// <summary>
        /// The table built from the profile's own color weights, kept even when special spawners
        /// replace BoardColorCumulativeProb.
        /// </summary>
        public float[] OriginalBoardColorCumulativeProb { get; private set; }
        /// <summary>
        /// Layer i holds the slots that lie i steps downstream from a spawner slot along gravity or
        /// tunnels; it is built by SetSlotsOrders.
        /// </summary>
        public List<List<Slot>> SlotsOrder { get; private set; }

        /// <summary>
        /// A null cell is a hole with no slot; the movement walks and the scans treat it as the end
        /// of a chain or skip it.
        /// </summary>
        private Slot[,] _slots;
        /// <summary>
        /// A multi-cell piece (two-by-two, balloon, goggle) occupies several cells here, and its
        /// anchor cell is the one stored in its Info.
        /// </summary>
        private BoardBaseObject[,] _pieces;
        private Spawner[,] _spawners;
        private BehindBoardBaseObject[,] _behindBoardPieces;
        private AboveBoardBaseObject[,] _aboveBoardPieces;
        private Collector[,] _collectors;
        /// <summary>
        /// A hidden object is referenced from every cell of its footprint, and its anchor is the
        /// cell stored in its Info.
        /// </summary>
        private HiddenObject[,] _hiddenObjects;
        private List<Conveyor> _conveyorBelts;
        private List<LighthouseBlocker> _lightHouses;
        /// <summary>
        /// Number of registered lighthouses that are not lit yet; when RegisterLighthouseOn brings
        /// it to zero, every lighthouse is collected.
        /// </summary>
        private int _lightHousesOffCount;
        /// <summary>
        /// Swappers grouped by color; the constructor creates an empty list for every matchable
        /// color so that SetBehindBoardPiece can index by color directly.
        /// </summary>
        private Dictionary<BoardPieceColor, List<Swapper>> _swappers;

        /// <summary>
        /// minRow and minCol are used only for scrolling boards, where they place the lower corner
        /// of the visible window.
        /// </summary>
        public Board(int row, int column, GameBoardType type = GameBoardType.SingleBoard, int minRow = 0, int minCol = 0)
        {
            IsTemporary = false;
            RowCount = row;
            ColCount = column;
            BoardType = type;
            _slots = new Slot[RowCount, ColCount];
            _pieces = new BoardBaseObject[RowCount, ColCount];
            _spawners = new Spawner[RowCount, ColCount];
            _behindBoardPieces = new BehindBoardBaseObject[RowCount, ColCount];
            _aboveBoardPieces = new AboveBoardBaseObject[RowCount, ColCount];
            _collectors = new Collector[RowCount, ColCount];
            _hiddenObjects = new HiddenObject[RowCount, ColCount];
            _conveyorBelts = new List<Conveyor>();
            _lightHouses = new List<LighthouseBlocker>();
            _lightHousesOffCount = 0;
            _swappers = new Dictionary<BoardPieceColor, List<Swapper>>();

            // Creates one list per matchable color so that later lookups of _swappers[color] find
            // a key.
            for (var color = BoardPieceUtilities.MinMatchableColor(); color <= BoardPieceUtilities.MaxMatchableColor(); color++)
            {
                _swappers.Add(color, new List<Swapper>());
            }

            if (type == GameBoardType.ScrollingBoard)
            {
                // The window starts at (minRow, minCol) and its size comes from the visible-board
                // constants, whatever RowCount and ColCount are; nothing here clips it to the
                // grid.
                CurrentVisibleArea = new VisibleArea(minRow, minRow + Constants.Constants.VisibleBoardRowCount - 1,
                    minCol, minCol + Constants.Constants.VisibleBoardColCount - 1);
            }
            else
            {
                // Non-scrolling boards see the whole grid, so their "visible" queries cover every
                // cell.
                CurrentVisibleArea = new VisibleArea(0, RowCount - 1, 0, ColCount - 1);
            }
        }

        /**
         * creates a new board with the exact items in each column.
         */
        public Board ClonePieces()
        {
            // Only the piece grid is copied: the clone refers to the same piece objects, has no
            // slots, spawners or other layers, and keeps this board's type and window origin.
            var b = new Board(RowCount, ColCount, BoardType, CurrentVisibleArea.MinRow, CurrentVisibleArea.MinColumn);

            for (var rowIndex = 0; rowIndex < RowCount; rowIndex++)
            {
                for (var colIndex = 0; colIndex < ColCount; colIndex++)
                {
                    // Passing false keeps each shared piece's Row and Column as they are. Because
                    // the clone has no slots, the BlockSlot call that SetPiece makes for immovable
                    // pieces finds nothing and returns, while lighthouse pieces are still added to
                    // the clone's own lighthouse list.
                    b.SetPiece(rowIndex, colIndex, GetPiece(rowIndex, colIndex), false);
                }
            }

            return b;
        }

        /// <summary>
        /// Builds the spawn tables from a profile. The board's own color weights are always stored
        /// as the original table. When every non-null spawner is special, the color weights and
        /// preset rates come from the special spawners. When there are no spawners, or any spawner
        /// is non-special, they come from the board profile.
        /// </summary>
        public void SetBoardSpawnParameters(BoardProfile bp)
        {
            float[] colorWeights = null;
            List<KeyValuePair<BoardPieceInfo, float>> presetPieceSpawnPercentage = null;

            // Set board-level parameters, default for the board
            var boardSpawnList = bp.SpawnQueue;
            SetColorProb(bp.ColorWeights);
            // SetColorProb allocates a new array on each call, so this reference keeps the
            // board-level table after the second SetColorProb below replaces
            // BoardColorCumulativeProb.
            OriginalBoardColorCumulativeProb = BoardColorCumulativeProb;

            // Determine whether the board has special spawners.
            var numSpawnersOnBoard = 0;
            var onlySpecialSpawners = true;
            // Each special spawner overwrites colorWeights and presetPieceSpawnPercentage, so when
            // there are several, the last one in bp.Spawners order supplies the values. The first
            // non-special spawner ends the loop.
            foreach (var spawner in bp.Spawners)
            {
                if (spawner == null)
                {
                    continue;
                }

                numSpawnersOnBoard += 1;
                if (!spawner.IsSpecial)
                {
                    onlySpecialSpawners = false;
                    break;
                }

                colorWeights = spawner.ColorWeights;
                presetPieceSpawnPercentage = spawner.PresetPieceSpawnPercentage;
            }

            // Only change board-level defaults if no non-special spawners present
            if (numSpawnersOnBoard == 0 || !onlySpecialSpawners)
            {
                colorWeights = bp.ColorWeights;
                presetPieceSpawnPercentage = bp.PresetPieceSpawnPercentage;
            }

            // When the board defaults were chosen, this table has the same values as
            // OriginalBoardColorCumulativeProb but is a separate array.
            SetColorProb(colorWeights);
            // The spawn queue always comes from the board profile, whatever the spawners are.
            SetSpawnQueue(boardSpawnList);
            if (presetPieceSpawnPercentage != null)
            {
                // ToDictionary throws if the list holds the same BoardPieceInfo key twice.
                SetPresetSpawnRate(presetPieceSpawnPercentage.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
            }
        }

        /// <summary>
        /// Turns raw weights into a cumulative table by dividing each weight by the total and
        /// adding up. Example: weights 2, 1, 1 followed by zeros give 0.5, 0.75, 1.0, 1.0 and so
        /// on. The array must have at least TotalColor entries, because the loop reads that many.
        /// </summary>
        public void SetColorProb(float[] colorWeights)
        {
            var sum = 0f;
            BoardColorCumulativeProb = new float[Constants.Constants.TotalColor];
            var totalWeight = colorWeights.Sum();
            if (totalWeight == 0)
            {
                // Spawns can't subtract from 0 weight colors. Just reset it to 1.
                DebugLog.LogError("All color weights are set to 0, will reset to 1");
                // Replaces every weight with 1, keeping the array length, so that the all-zero
                // case still yields a usable table.
                colorWeights = colorWeights.Select(w => w = 1).ToArray();
                totalWeight = 6;
            }

            for (var index = 0; index < Constants.Constants.TotalColor; index++)
            {
                // Float rounding can leave the final running total slightly off from 1.
                sum += colorWeights[index] / totalWeight;
                BoardColorCumulativeProb[index] = sum;
            }
        }

        public void SetSpawnQueue(List<BoardPieceInfo> spawnList)
        {
            // A null list leaves the previous queue in place instead of clearing it.
            if (spawnList == null)
            {
                return;
            }

            spawnList = spawnList.Where(x => x != null).ToList();
            BoardSpawnQueue = new Queue<BoardPieceInfo>(spawnList);
        }

        /**
         * spawnRate: dictionary of boardPieceInfo as key and percentage in number (up until 100) as value.
         */
        public void SetPresetSpawnRate(Dictionary<BoardPieceInfo, float> spawnRate)
        {
            // A null or empty map keeps whatever table was there before.
            if (spawnRate == null || spawnRate.Count == 0)
            {
                return;
            }

            PresetSpawnCumulativeProb = new List<KeyValuePair<BoardPieceInfo, float>>();
            // Ascending order puts the rarest pieces first. Example: {A: 10, B: 30} gives A 0.1
            // and B 0.4, and sums above 100 percent produce totals above 1.
            var list = spawnRate.OrderBy(x => x.Value).ToList();
            var sum = 0f;
            foreach (var d in list)
            {
                sum += d.Value / 100;
                // Each entry stores a new BoardPieceInfo built from the key, paired with the
                // running total so far.
                var keyValuePair = new KeyValuePair<BoardPieceInfo, float>(new BoardPieceInfo(d.Key), sum);
                PresetSpawnCumulativeProb.Add(keyValuePair);
            }
        }

        public void SetSlotsOrders()
        {
            // Rebuilt from scratch on each call; spawners are visited in row-major order, the
            // order foreach uses on a two-dimensional array.
            SlotsOrder = new List<List<Slot>>();
            var addedSlots = new Dictionary<Slot, bool>();
            // For all spawners on the board
            foreach (var spawner in _spawners)
            {
                // Null The _spawners array can have nulls.
                if (spawner == null)
                {
                    continue;
                }

                // Each spawner's own slot is depth 0, the first layer.
                var spawnerSlot = GetSlot(spawner.Info.Row, spawner.Info.Column);
                AddSlotToOrder(spawnerSlot, 0, addedSlots);
            }
        }

        private void AddSlotToOrder(Slot slot, int index, Dictionary<Slot, bool> addedSlots)
        {
            // A slot already placed keeps its first depth, so when two spawner chains merge, the
            // second chain stops at the merge point and adds nothing more.
            if (slot == null || addedSlots.ContainsKey(slot))
            {
                return;
            }

            // The parent was added at index - 1, so Count is at least index here, and equality is
            // the only case that needs a new layer.
            if (SlotsOrder.Count == index)
            {
                SlotsOrder.Add(new List<Slot>());
            }

            SlotsOrder[index].Add(slot);
            addedSlots.Add(slot, true);

            Slot nextSlot = null;
            // A tunnel inlet jumps to its tunneled cell; an outlet, or a slot with no tunnel,
            // follows its own gravity to the neighbour. Blocked slots are not skipped here, unlike
            // in VisitSlot.
            if (slot.Tunnel != null && !slot.Tunnel.IsOutlet)
            {
                nextSlot = GetSlot(slot.Tunnel.TunneledRow, slot.Tunnel.TunneledColumn);
            }
            else
            {
                nextSlot = GetSlot(slot, GravityUtils.ToSide(slot.Info.GravityDirection));
            }

            AddSlotToOrder(nextSlot, index + 1, addedSlots);
        }

        public void DestroyBoard()
        {
            for (var row = 0; row < RowCount; row++)
            {
                for (var col = 0; col < ColCount; col++)
                {
                    // A multi-cell piece or hidden object is pooled at the first of its cells that
                    // this loop reaches. Its Remove call clears the whole footprint starting from
                    // the anchor in its Info, so its other cells then read null and it is not
                    // pooled twice.
                    DestroyPiece(GetPiece(row, col));
                    DestroyBehindBoardPiece(GetBehindBoardPiece(row, col));
                    DestroyAboveBoardPiece(GetAboveBoardPiece(row, col));
                    DestroyHiddenObject(GetHiddenObject(row, col));
                    DestroySpawner(GetSpawner(row, col));
                    DestroyCollector(GetCollector(row, col));
                }
            }

            // Call this _after_ destroying the pieces since the Conveyor belts will move while it's destroying the pieces
            foreach (var belt in _conveyorBelts.ToArray())
            {
                // DestroyConveyorBelt removes the belt from _conveyorBelts, and changing a List
                // while a foreach runs over it throws, which is why the loop goes over a copy from
                // ToArray.
                DestroyConveyorBelt(belt);
            }

            // Call this _after_ destroying the pieces since the slots fly pieces while it's destroying the pieces
            foreach (var s in _slots)
            {
                if (s != null)
                {
                    // DestroySlot also nulls this cell in _slots; arrays allow that during
                    // foreach.
                    DestroySlot(s);
                }
            }
        }

        /** This function can only be called outside of the state machine's update function.
         * The customized move count can be modified after we exhaust the effective board cells available.
         */
        public bool MoveBoard(Side direction, ref int moveCount, bool alwaysMoveToMax = false)
        {
            // Only scrolling boards move. A move of moveCount happens when the window stays inside
            // the grid. Otherwise, with alwaysMoveToMax, the window moves as far as the edge
            // allows and the distance is written back through moveCount. The method returns false
            // when the window is already at that edge or cannot move.
            if (BoardType != GameBoardType.ScrollingBoard)
            {
                return false;
            }

            switch (direction)
            {
                case Side.Top:
                    // Top moves the window toward higher row indexes. Example: 12 rows, window
                    // rows 0–8, moveCount 5: 8 + 5 is not below 12, so with alwaysMoveToMax
                    // moveCount becomes 12 - 8 - 1 = 3 and the window moves to rows 3–11.
                    if (CurrentVisibleArea.MaxRow + moveCount < RowCount)
                    {
                        CurrentVisibleArea.ShiftRow(moveCount);
                        return true;
                    }

                    if (alwaysMoveToMax && CurrentVisibleArea.MaxRow != RowCount - 1)
                    {
                        moveCount = (RowCount - CurrentVisibleArea.MaxRow - 1);
                        CurrentVisibleArea.ShiftRow(moveCount);
                        return true;
                    }

                    return false;
                case Side.Bottom:
                    // Bottom moves toward row 0. Example: window rows 2–10 with moveCount 4 falls
                    // back to moveCount 2 when alwaysMoveToMax is set, landing on rows 0–8.
                    if (CurrentVisibleArea.MinRow - moveCount >= 0)
                    {
                        CurrentVisibleArea.ShiftRow(-moveCount);
                        return true;
                    }

                    if (alwaysMoveToMax && CurrentVisibleArea.MinRow != 0)
                    {
                        moveCount = CurrentVisibleArea.MinRow;
                        CurrentVisibleArea.ShiftRow(-moveCount);
                        return true;
                    }

                    return false;
                case Side.Left:
                    // Left mirrors Bottom on columns, and Right mirrors Top on columns.
                    if (CurrentVisibleArea.MinColumn - moveCount >= 0)
                    {
                        CurrentVisibleArea.ShiftColumn(-moveCount);
                        return true;
                    }

                    if (alwaysMoveToMax && CurrentVisibleArea.MinColumn != 0)
                    {
                        moveCount = CurrentVisibleArea.MinColumn;
                        CurrentVisibleArea.ShiftColumn(-moveCount);
                        return true;
                    }

                    return false;
                case Side.Right:
                    if (CurrentVisibleArea.MaxColumn + moveCount < ColCount)
                    {
                        CurrentVisibleArea.ShiftColumn(moveCount);
                        return true;
                    }

                    if (alwaysMoveToMax && CurrentVisibleArea.MaxColumn != ColCount - 1)
                    {
                        moveCount = (ColCount - CurrentVisibleArea.MaxColumn - 1);
                        CurrentVisibleArea.ShiftColumn(moveCount);
                        return true;
                    }

                    return false;
                default:
                    return false;
            }
        }

        public bool UpdateBoard(int unfillableSlotsCount)
        {
            var updated = false;

            // The |= operator evaluates both calls, so spawning still runs when slots changed.
            // Slots settle through gravity and fill first, so the empty-slot count used for
            // spawning reflects that step.
            updated |= UpdateSlots();
            updated |= SpawnPieces(unfillableSlotsCount);

            return updated;
        }

        public Slot GetSlot(int row, int column)
        {
            // Out-of-range coordinates return null, the same value as a hole, so callers can walk
            // past the grid edge without extra checks.
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _slots[row, column];
            }

            return null;
        }

        public void SetSlot(int row, int column, Slot slot)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                if (slot != null)
                {
                    // The coordinates are stamped into the slot so that the lookups that go by the
                    // slot's own Info (Remove, the neighbour queries, GetPiece(slot)) match the
                    // cell it is stored in.
                    slot.Info.Row = row;
                    slot.Info.Column = column;
                }

                _slots[row, column] = slot;
            }
        }

        /** finds the corresponding slot in the direction of neighbor */
        public Slot GetSlot(Slot slot, Side side)
        {
            // Returns the neighbouring slot on the given side, or null when that neighbour is off
            // the grid or a hole.
            return GetSlot(slot.Info.Row + GravityUtils.OffsetRow(side), slot.Info.Column + GravityUtils.OffsetCol(side));
        }

        public void BlockSlot(int row, int col)
        {
            // A hole is ignored. Otherwise reachability is recomputed over the whole board on
            // every call, so blocking several cells costs one full walk each.
            var s = GetSlot(row, col);

            if (s == null)
            {
                return;
            }

            s.IsBlocked = true;
            CalcAllSlotsReachabilities();
        }

        public void UnblockSlot(int row, int col)
        {
            var s = GetSlot(row, col);
            var abovePiece = GetAboveBoardPiece(row, col);

            // A bonus creator above the cell keeps it blocked, pairing with the BlockSlot call in
            // SetAboveBoardPiece.
            if (s == null || (abovePiece != null && abovePiece.Info.Type == BoardPieceType.BonusCreator))
            {
                return;
            }

            s.IsBlocked = false;
            CalcAllSlotsReachabilities();
        }

        //Recursive for unreachable slots
        private void VisitSlot(int row, int col)
        {
            // Marks this slot as reachable, then follows its single outgoing link, either the
            // tunnel inlet or gravity. The result is one chain per spawner, ending at a hole, a
            // blocked slot, the grid edge or an already marked slot.
            var s = GetSlot(row, col);

            if (s == null || s.IsBlocked)
            {
                return;
            }

            if (s.PathToSpawner)
            {
                return; // don't recursively handle children multiple times
            }

            s.PathToSpawner = true;

            if (s.Tunnel != null && !s.Tunnel.IsOutlet)
            {
                VisitSlot(s.Tunnel.TunneledRow, s.Tunnel.TunneledColumn);
            }
            else
            {
                var localGravityDir = s.Info.GravityDirection;
                VisitSlot(row + GravityUtils.OffsetRow(localGravityDir), col + GravityUtils.OffsetCol(localGravityDir));
            }
        }

        public void CalcAllSlotsReachabilities()
        {
            // Every flag is cleared first; a slot ends up true only if it lies on some spawner's
            // chain before a blocked or missing slot. A blocked spawner slot marks nothing.
            foreach (var slot in _slots)
            {
                if (slot == null)
                {
                    continue;
                }

                slot.PathToSpawner = false;
            }

            foreach (var spawner in _spawners)
            {
                if (spawner == null)
                {
                    continue;
                }

                VisitSlot(spawner.Info.Row, spawner.Info.Column);
            }
        }

        /** gravity that is not blocked */
        public bool CheckNeighborGravity(Slot slot, Side neighbor, Gravity gravityToCheck)
        {
            // True only when the neighbour on that side exists, is not blocked and has exactly the
            // given gravity direction.
            var neighborSlot = GetSlot(slot, neighbor);
            if (neighborSlot == null || neighborSlot.IsBlocked)
            {
                return false;
            }

            return neighborSlot.Info.GravityDirection.Equals(gravityToCheck);
        }

        public bool CheckInboundPieceOnSide(Slot slot, Side side, Gravity inboundGravity)
        {
            // A neighbour counts as feeding this slot when its gravity matches inboundGravity and
            // it either holds a piece now or has one on the way in.
            if (CheckNeighborGravity(slot, side, inboundGravity))
            {
                Slot neighborSlot = GetSlot(slot, side);
                if (GetPiece(neighborSlot) != null || neighborSlot.HasPieceInbound)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsTunneledSlots(Slot slot1, Slot slot2)
        {
            // Two slots are linked only when exactly one of them is an outlet and each tunnel
            // names the other's coordinates; two inlets or two outlets never qualify.
            if (slot1 == null || slot2 == null || slot1.Tunnel == null || slot2.Tunnel == null)
            {
                return false;
            }

            var tunnelInfo1 = slot1.Tunnel;
            var tunnelInfo2 = slot2.Tunnel;

            if (tunnelInfo1.IsOutlet && tunnelInfo2.IsOutlet || !tunnelInfo1.IsOutlet && !tunnelInfo2.IsOutlet)
            {
                return false;
            }

            if (tunnelInfo1.TunneledRow == slot2.Info.Row &&
                tunnelInfo1.TunneledColumn == slot2.Info.Column &&
                tunnelInfo2.TunneledRow == slot1.Info.Row &&
                tunnelInfo2.TunneledColumn == slot1.Info.Column)
            {
                return true;
            }

            return false;
        }

        /** only visible slots without pieces */
        public int GetEmptySlotsCount()
        {
            // Scans the whole grid, not the visible window; slots flagged Invisible and holes are
            // left out, and every other slot with no piece is counted.
            var count = 0;
            foreach (var slot in _slots)
            {
                if (slot == null || slot.Info.Invisible)
                {
                    continue;
                }

                if (GetPiece(slot) == null)
                {
                    count++;
                }
            }

            return count;
        }

        public Gravity GetGravityInVisibleArea()
        {
            Slot selectedSlot;
            do
            {
                // Draws random cells in the window until one has a slot, so the window must
                // contain at least one slot for the loop to end.
                var row = SingletonGameObject<RandomNumberManager>.Instance.Range(CurrentVisibleArea.MinRow, CurrentVisibleArea.MaxRow, true);
                var col = SingletonGameObject<RandomNumberManager>.Instance.Range(CurrentVisibleArea.MinColumn, CurrentVisibleArea.MaxColumn, true);
                selectedSlot = GetSlot(row, col);

            } while (selectedSlot == null);

            return selectedSlot.Info.GravityDirection;
        }


        /** Physically remove slot from the board */
        public void RemoveSlotFromBoard(Slot s)
        {
            if (s == null)
            {
                return;
            }

            // The cell is cleared only when it still holds this same instance, so a stale slot
            // whose coordinates were reused cannot erase the slot now there.
            var actualSlot = GetSlot(s.Info.Row, s.Info.Column);

            if (actualSlot != null && s.Equals(actualSlot))
            {
                SetSlot(s.Info.Row, s.Info.Column, null);
            }
        }

        public void ClearSlotVisitorsQueue()
        {
            // Empties each slot's Visitors collection; holes are skipped.
            foreach (var slot in _slots)
            {
                if (slot == null)
                {
                    continue;
                }

                slot.Visitors.Clear();
            }
        }

        public void DestroySlot(Slot s)
        {
            if (s != null)
            {
                // The slot is taken off the grid before pooling, and a slot with a tunnel also
                // returns its portal object to the pool.
                RemoveSlotFromBoard(s);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(s.gameObject);
                if (s.Tunnel != null)
                {
                    SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(s.Tunnel.Portal.gameObject);
                }
            }
        }


        public bool UpdateSlots()
        {
            var updated = false;

            foreach (var slot in _slots)
            {
                if (slot == null)
                {
                    continue;
                }

                // Runs in row-major order, and |= makes every slot run even after one has reported
                // a change.
                updated |= slot.GravityOrFill();
            }

            return updated;
        }

        public BoardBaseObject GetPiece(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _pieces[row, column];
            }

            return null;
        }

        public BoardBaseObject GetPiece(Slot slot)
        {
            // The slot must not be null, because its Info is read directly.
            return GetPiece(slot.Info.Row, slot.Info.Column);
        }

        public BoardBaseObject GetPiece(BoardBaseObject piece, Side side)
        {
            // Finds the neighbour from the piece's stored Row and Column, which for a multi-cell
            // piece is its anchor cell.
            return GetPiece(piece.Info.Row + GravityUtils.OffsetRow(side), piece.Info.Column + GravityUtils.OffsetCol(side));
        }

        public List<BoardBaseObject> GetAllPiecesInArea(int minRow, int maxRow, int minCol, int maxCol)
        {
            var pieces = new List<BoardBaseObject>();
            for (var row = minRow; row <= maxRow; row++)
            {
                for (var col = minCol; col <= maxCol; col++)
                {
                    var piece = GetPiece(row, col);
                    // Contains keeps each piece once even though a multi-cell piece covers several
                    // cells.
                    if (piece != null && !pieces.Contains(piece))
                    {
                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        public List<BoardBaseObject> GetAllPieces()
        {
            return GetAllPiecesInArea(0, RowCount - 1, 0, ColCount - 1);
        }

        public List<BoardBaseObject> GetAllVisiblePieces()
        {
            // Non-scrolling boards have a full-grid window, so both branches cover the same cells
            // there.
            if (BoardType != GameBoardType.ScrollingBoard)
            {
                return GetAllPieces();
            }

            return GetAllPiecesInArea(CurrentVisibleArea.MinRow, CurrentVisibleArea.MaxRow,
                CurrentVisibleArea.MinColumn, CurrentVisibleArea.MaxColumn);
        }

        public void SetPiece(int row, int column, BoardBaseObject piece, bool modifyPieceInfo = true)
        {
            // Out-of-range writes are logged and dropped; for multi-cell pieces near an edge this
            // includes the partner-cell clears in RemovePieceFromBoard.
            if (row < 0 || row >= RowCount || column < 0 || column >= ColCount)
            {
                DebugLog.LogError($"Cannot set piece {piece} to location [{row},{column}].");
                return;
            }

            if (piece != null)
            {
                // With false, the piece keeps its old coordinates in Info, as ClonePieces relies
                // on.
                if (modifyPieceInfo)
                {
                    piece.Info.Row = row;
                    piece.Info.Column = column;
                }

                if (!piece.Info.IsMovable)
                {
                    // An immovable piece blocks its slot and triggers the full reachability walk.
                    // Writing null here does not unblock; RemovePieceFromBoard does that.
                    BlockSlot(row, column);
                }

                if (piece.Info.Type == BoardPieceType.LighthouseBlocker)
                {
                    _lightHouses.Add((LighthouseBlocker)piece);
                    // Every lighthouse placed counts as not yet lit until RegisterLighthouseOn
                    // decrements the count.
                    _lightHousesOffCount++;
                }
            }

            _pieces[row, column] = piece;
        }

        /** finds and physically remove the actual object from the board***/
        public void RemovePieceFromBoard(BoardBaseObject piece)
        {
            if (piece == null)
            {
                return;
            }

            var actualPiece = GetPiece(piece.Info.Row, piece.Info.Column);
            // Nothing happens unless the anchor cell still holds this very piece, so a piece
            // already moved away or replaced leaves the grid untouched.
            if (actualPiece == null || !piece.Equals(actualPiece))
            {
                return;
            }

            var row = piece.Info.Row;
            var col = piece.Info.Column;

            // The piece's Info still holds row and col after this, and the code below uses those
            // to clear the rest of the footprint.
            SetPiece(row, col, null);

            if (!piece.Info.IsMovable)
            {
                UnblockSlot(row, col);
            }

            // The two-by-two footprint is the anchor, the cell at row - 1 and the column to the
            // right of each. A balloon adds the cell at row + 1, and a goggle adds the cell at col
            // + 1. Each freed cell is unblocked, and each unblock reruns reachability.
            if (piece.Info.Type == BoardPieceType.TwoByTwoImmovable)
            {
                // remove the rest
                SetPiece(row - 1, col, null);
                SetPiece(row - 1, col + 1, null);
                SetPiece(row, col + 1, null);

                UnblockSlot(row - 1, col);
                UnblockSlot(row - 1, col + 1);
                UnblockSlot(row, col + 1);
            }
            else if (piece.Info.Type == BoardPieceType.Balloon)
            {
                // remove the rest
                SetPiece(row + 1, col, null);

                UnblockSlot(row + 1, col);
            }
            else if (piece.Info.Type == BoardPieceType.Goggle)
            {
                // remove the rest
                SetPiece(row, col + 1, null);

                UnblockSlot(row, col + 1);
            }
        }

        public void DestroyPiece(BoardBaseObject piece, float delay = 0f)
        {
            if (piece != null)
            {
                RemovePieceFromBoard(piece);
                // The delay is passed to the pool, and the piece leaves the grid at once.
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(piece.gameObject, delay);
            }
        }

        /** only physically move piece from its slot to the input slot */
        public void MovePieceTo(BoardBaseObject piece, int destRow, int destCol)
        {
            // Immovable or null pieces are ignored without any error. A moved piece leaves its old
            // cell through RemovePieceFromBoard, and SetPiece writes its new coordinates into
            // Info.
            if (piece != null && piece.Info.IsMovable)
            {
                RemovePieceFromBoard(piece);
                SetPiece(destRow, destCol, piece);
            }
        }

        public void MovePieceTo(BoardBaseObject piece, Slot slot)
        {
            if (slot != null)
            {
                // A null slot makes this overload do nothing.
                MovePieceTo(piece, slot.Info.Row, slot.Info.Column);
            }
        }

        public bool Swap(BoardBaseObject piece1, BoardBaseObject piece2)
        {
            if (piece1.Info.IsMovable && piece2.Info.IsMovable)
            {
                // The old cell is saved first because the first SetPiece rewrites piece1's Info
                // with piece2's coordinates. When either piece is immovable, nothing changes and
                // the method returns false.
                var row1 = piece1.Info.Row;
                var col1 = piece1.Info.Column;

                // piece2 -> piece1 slot
                SetPiece(piece2.Info.Row, piece2.Info.Column, piece1);

                // piece1 -> piece2 slot
                SetPiece(row1, col1, piece2);

                return true;
            }

            return false;
        }

        public void Swap(int rowA, int colA, int rowB, int colB)
        {
            var piece1 = GetPiece(rowA, colA);
            var piece2 = GetPiece(rowB, colB);

            if (piece1 != null)
            {
                // Forcing IsMovable to true means SetPiece will not block either cell; either
                // piece may be null, which moves the other piece into an empty cell.
                piece1.Info.IsMovable = true;
            }

            if (piece2 != null)
            {
                piece2.Info.IsMovable = true;
            }

            SetPiece(rowA, colA, piece2);
            SetPiece(rowB, colB, piece1);
        }

        public List<BoardBaseObject> FindAllVisiblePieces(BoardPieceColor color)
        {
            // Pieces are not deduplicated here, so a multi-cell piece matching the color appears
            // once for every visible cell it covers.
            var pieces = new List<BoardBaseObject>();

            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            for (var rowIndex = minRow; rowIndex <= maxRow; rowIndex++)
            {
                for (var colIndex = minCol; colIndex <= maxCol; colIndex++)
                {
                    var piece = GetPiece(rowIndex, colIndex);
                    if (piece != null && piece.Info.Color.Equals(color))
                    {
                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        public List<BoardBaseObject> FindAllVisiblePieces(BoardPieceType type)
        {
            var pieces = new List<BoardBaseObject>();

            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            for (var rowIndex = minRow; rowIndex <= maxRow; rowIndex++)
            {
                for (var colIndex = minCol; colIndex <= maxCol; colIndex++)
                {
                    var piece = GetPiece(rowIndex, colIndex);
                    if (piece != null && piece.Info.Type.Equals(type))
                    {
                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        public List<BoardBaseObject> FindAllVisiblePieces(List<BoardPieceType> types)
        {
            var pieces = new List<BoardBaseObject>();
            foreach (var t in types)
            {
                // The result is the per-type lists joined in the order of types; a type listed
                // twice is added twice.
                var visiblePieces = FindAllVisiblePieces(t);
                pieces.AddRange(visiblePieces);
            }

            return pieces;
        }

        public BoardPieceColor FindRandomVisibleColor()
        {
            var availableColors = new List<BoardPieceColor>();
            var minColor = BoardPieceUtilities.MinMatchableColor();
            var maxColor = BoardPieceUtilities.MaxMatchableColor();

            // Matchable colors are walked as ints, and only colors with at least one visible piece
            // become candidates.
            for (var color = (int)minColor; color <= (int)maxColor; color++)
            {
                var pieces = FindAllVisiblePieces((BoardPieceColor)color);
                if (pieces.Count == 0)
                {
                    continue;
                }

                availableColors.Add((BoardPieceColor)color);
            }

            var colorCount = availableColors.Count;
            if (colorCount == 0)
            {
                // NoColor is returned when the window holds no matchable piece.
                return BoardPieceColor.NoColor;
            }

            var colorIndex = SingletonGameObject<RandomNumberManager>.Instance.Range(0, colorCount, true);
            return availableColors[colorIndex];
        }

        public List<BoardBaseObject> FindBonusPieces()
        {
            // Scans the visible window for cells whose piece type IsBonusPiece accepts, with no
            // deduplication.
            var pieces = new List<BoardBaseObject>();

            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            for (var rowIndex = minRow; rowIndex <= maxRow; rowIndex++)
            {
                for (var colIndex = minCol; colIndex <= maxCol; colIndex++)
                {
                    var piece = GetPiece(rowIndex, colIndex);
                    if (piece != null && BoardPieceUtilities.IsBonusPiece(piece.Info.Type))
                    {
                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        /**
         * @brief Get all pieces (and Slots) that are diagonal to [rowNum,colNum]
         * @param rowNum: The row of the piece to check diagonals from
         * @param colNum: The column of the piece to check diagonals from
         * @param diagItems: The list of pieces to add the found pieces to
         * @param diagSlots: The list of slots to add the matching slots to (can pass in null)
         * @param includeUpperLeft: Optional param if you wish to calculate only the lower-right diagonal.
         *        Uses the north-south orientation.
         * @param includeLowerRight: Optional param if you wish to calculate only the upper-left diagonal.
         *        Uses the north-south orientation.
         */
        public void GetDiagonal(int rowNum, int colNum, List<BoardBaseObject> diagItems, List<Slot> diagSlots = null, bool includeUpperLeft = true, bool includeLowerRight = true)
        {
            // Both walks start at (rowNum, colNum) and include it; the Contains checks stop the
            // start cell and any multi-cell piece from being added twice.
            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            //go to Upper-Left diagonal
            if (includeUpperLeft)
            {
                // This branch steps row + 1 and column - 1 until it leaves the visible window.
                for (int r = rowNum, c = colNum;
                    r <= maxRow && c >= minCol;
                    r++, c--)
                {
                    var slot = GetSlot(r, c);

                    if (slot == null)
                    {
                        // A hole is skipped with continue, not break, so the line carries on past
                        // gaps, and pieces are taken only from cells that have a slot.
                        continue;
                    }

                    // Add the slot if it's a new one
                    if (diagSlots != null && !diagSlots.Contains(slot))
                    {
                        diagSlots.Add(slot);
                    }

                    // Add the piece if it's not null and is a new one
                    var piece = GetPiece(r, c);
                    if (piece != null)
                    {
                        if (!diagItems.Contains(piece))
                        {
                            diagItems.Add(piece);
                        }
                    }
                }
            }

            //go to Lower-Right diagonal
            if (includeLowerRight)
            {
                // This branch steps row - 1 and column + 1 until it leaves the visible window.
                for (int r = rowNum, c = colNum;
                    r >= minRow && c <= maxCol;
                    r--, c++)
                {
                    var slot = GetSlot(r, c);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Add the slot if it's a new one
                    if (diagSlots != null && !diagSlots.Contains(slot))
                    {
                        diagSlots.Add(slot);
                    }

                    // Add the piece if it's not null and is a new one
                    var piece = GetPiece(r, c);
                    if (piece != null)
                    {
                        if (!diagItems.Contains(piece))
                        {
                            diagItems.Add(piece);
                        }
                    }
                }
            }
        }

        /**
        * @brief Get all pieces in the inverse diagonal (opposite angle)
        * @param rowNum: The row of the piece to check diagonals from
        * @param colNum: The column of the piece to check diagonals from
        * @param diagItems: The list of pieces to add to
        * @param antiDiagSlots: The list of matching slots to add to (can pass in null)
        * @param includeUpperRight: Optional param if you wish to calculate only the lower-left diagonal.
        *        Uses the north-south orientation.
        * @param includeLowerLeft: Optional param if you wish to calculate only the upper-right diagonal
        *        Uses the north-south orientation.
        */
        public void GetAntiDiagonal(int rowNum, int colNum, List<BoardBaseObject> diagItems, List<Slot> antiDiagSlots = null, bool includeUpperRight = true, bool includeLowerLeft = true)
        {
            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            //go to Upper-Right diagonal
            if (includeUpperRight)
            {
                // This branch steps row + 1 and column + 1 within the window, with the same
                // skip-holes and deduplication rules as GetDiagonal.
                for (int r = rowNum, c = colNum;
                    r <= maxRow && c <= maxCol;
                    r++, c++)
                {
                    var slot = GetSlot(r, c);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Check if we've found a new slot to add
                    if (antiDiagSlots != null && !antiDiagSlots.Contains(slot))
                    {
                        antiDiagSlots.Add(slot);
                    }

                    // Add the piece, if it's not null and is new
                    var piece = GetPiece(r, c);
                    if (piece != null)
                    {
                        if (!diagItems.Contains(piece))
                        {
                            diagItems.Add(piece);
                        }
                    }
                }
            }

            //go to Lower-Left diagonal
            if (includeLowerLeft)
            {
                // This branch steps row - 1 and column - 1, starting again at the origin cell.
                for (int r = rowNum, c = colNum;
                    r >= minRow && c >= minCol;
                    r--, c--)
                {
                    var slot = GetSlot(r, c);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Check if we've found a new slot to add
                    if (antiDiagSlots != null && !antiDiagSlots.Contains(slot))
                    {
                        antiDiagSlots.Add(slot);
                    }

                    // Add the piece, if it's not null and is new
                    var piece = GetPiece(r, c);
                    if (piece != null)
                    {
                        if (!diagItems.Contains(piece))
                        {
                            diagItems.Add(piece);
                        }
                    }
                }
            }
        }

        /**
         * @brief Get all pieces in the specified row
         * @param rowNum: The row number of the row to get pieces from
         * @param colNum: The column number of the row to get pieces from
         * @param rowItems: The list of pieces to add to
         * @param rowSlots: The list of matching slots to add to (can pass in null)
         * @param includeLeft: Optional parameter if you wish to skip calculation
         *        on the matches on the left side
         * @param includeRight: Optional parameter if you wish to skip calculation
         *        on the matches on the right side
         */
        public void GetEntireRow(int rowNum, int colNum, List<BoardBaseObject> rowItems, List<Slot> rowSlots = null, bool includeLeft = true, bool includeRight = true)
        {
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            //go to the left side
            if (includeLeft)
            {
                // Walks from colNum down to the window's first column; holes are skipped and the
                // walk continues past them.
                for (var c = colNum; c >= minCol; c--)
                {
                    var slot = GetSlot(rowNum, c);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Add the slot if it's new
                    if (rowSlots != null && !rowSlots.Contains(slot))
                    {
                        rowSlots.Add(slot);
                    }

                    // Add the piece if it's new and not null
                    var piece = GetPiece(rowNum, c);
                    if (piece != null)
                    {
                        if (!rowItems.Contains(piece))
                        {
                            rowItems.Add(piece);
                        }
                    }
                }
            }

            //go to the right side
            if (includeRight)
            {
                // Walks from colNum up to the window's last column; the start cell is visited
                // again but is not added twice.
                for (var c = colNum; c <= maxCol; c++)
                {
                    var slot = GetSlot(rowNum, c);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Add the slot if it's new
                    if (rowSlots != null && !rowSlots.Contains(slot))
                    {
                        rowSlots.Add(slot);
                    }

                    //Add the piece, if it's new and not null
                    var piece = GetPiece(rowNum, c);
                    if (piece != null && !rowItems.Contains(piece))
                    {
                        rowItems.Add(piece);
                    }
                }
            }
        }

        /**
         * @brief Get all pieces in the specified column
         * @param rowNum: The row number of the column to get pieces from
         * @param colNum: The column number of the column to get pieces from
         * @param colItems: The list of pieces to add to.
         * @param columnSlots: The list of slots to add to, can pass in null.
         * @param includeTop: Optional parameter if you wish to skip calculation
         *        on the matches on the top side
         * @param includeBottom: Optional parameter if you wish to skip calculation
         *        on the matches on the bottom side
         */
        public void GetEntireColumn(int rowNum, int colNum, List<BoardBaseObject> colItems, List<Slot> columnSlots = null, bool includeTop = true, bool includeBottom = true)
        {
            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;

            //go to the bottom side
            if (includeBottom)
            {
                // includeBottom walks toward lower row indexes and includeTop toward higher ones,
                // both clipped to the window's rows.
                for (var r = rowNum; r >= minRow; r--)
                {
                    var slot = GetSlot(r, colNum);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Add the slot if it's new
                    if (columnSlots != null && !columnSlots.Contains(slot))
                    {
                        columnSlots.Add(slot);
                    }

                    // Add the piece if it's not null and unique
                    var piece = GetPiece(r, colNum);
                    if (piece != null && !colItems.Contains(piece))
                    {
                        colItems.Add(piece);
                    }
                }
            }

            //go to the top side
            if (includeTop)
            {
                for (var r = rowNum; r <= maxRow; r++)
                {
                    var slot = GetSlot(r, colNum);

                    if (slot == null)
                    {
                        continue;
                    }

                    // Add the slot if it's new
                    if (columnSlots != null && !columnSlots.Contains(slot))
                    {
                        columnSlots.Add(slot);
                    }

                    var piece = GetPiece(r, colNum);
                    if (piece != null && !colItems.Contains(piece))
                    {
                        colItems.Add(piece);
                    }
                }
            }
        }

        /**
        * @brief Calls the correct method to check the given direction
        * @param rowNum: The row of the piece to check from
        * @param colNum: The column of the piece to check from
        * @param direction: The direction to check
        * @param pieces: The list of pieces to add to
        * @param slots: The list of associated slots to add to
        */
        public void GetPiecesInDirection(int rowNum, int colNum, Side direction, List<BoardBaseObject> pieces, List<Slot> slots)
        {
            // Each side picks one half-line from the origin, origin included; a side not listed
            // here adds nothing.
            switch (direction)
            {
                case Side.Left:
                    GetEntireRow(rowNum, colNum, pieces, slots, true, false);
                    break;
                case Side.Right:
                    GetEntireRow(rowNum, colNum, pieces, slots, false, true);
                    break;
                case Side.Top:
                    GetEntireColumn(rowNum, colNum, pieces, slots, true, false);
                    break;
                case Side.Bottom:
                    GetEntireColumn(rowNum, colNum, pieces, slots, false, true);
                    break;
                case Side.TopLeft:
                    GetDiagonal(rowNum, colNum, pieces, slots, true, false);
                    break;
                case Side.BottomRight:
                    GetDiagonal(rowNum, colNum, pieces, slots, false, true);
                    break;
                case Side.TopRight:
                    GetAntiDiagonal(rowNum, colNum, pieces, slots, true, false);
                    break;
                case Side.BottomLeft:
                    GetAntiDiagonal(rowNum, colNum, pieces, slots, false, true);
                    break;
            }
        }

        /**
        * @brief Get all pieces (and matching slots) in the area that the matches generate
        * @note This SHOULD be called with an empty list of matches, or you may get unwanted behavior
        * @param rowNum: The row of the piece to check from
        * @param colNum: The column of the piece to check from
        * @param radius: How far the AoE will check, 0 radius will just include the piece in the [row,col]
        * @param matches: The list of pieces to place the matches into
        * @param aoeSlots: The list of slots to place the Slot components into (can pass in null)
        */
        public void GetAoE(int rowNum, int colNum, int radius, List<BoardBaseObject> matches, List<Slot> aoeSlots = null)
        {
            // A cell outside the visible window ends that branch of the recursion, even when it is
            // on the grid.
            if (!CurrentVisibleArea.InsideVisibleArea(rowNum, colNum))
            {
                return;
            }

            var slot = GetSlot(rowNum, colNum);
            var piece = GetPiece(rowNum, colNum);

            if (slot != null && aoeSlots != null && !aoeSlots.Contains(slot))
            {
                aoeSlots.Add(slot);
            }

            if (slot != null && piece != null && !matches.Contains(piece))
            {
                matches.Add(piece);
            }

            // Each step spreads to the four neighbours with radius - 1, so the area is every cell
            // within radius - 1 steps, counted in rows plus columns. Example: radius 1 covers the
            // centre only, 2 covers 5 cells and 3 covers 13; cells are reached many times, and
            // Contains keeps each piece once.
            if (radius > 1)
            {
                if (colNum > 0)
                {
                    GetAoE(rowNum, colNum - 1, (radius - 1), matches, aoeSlots);
                }

                if (colNum < ColCount - 1)
                {
                    GetAoE(rowNum, colNum + 1, (radius - 1), matches, aoeSlots);
                }

                if (rowNum < RowCount - 1)
                {
                    GetAoE(rowNum + 1, colNum, (radius - 1), matches, aoeSlots);
                }

                if (rowNum > 0)
                {
                    GetAoE(rowNum - 1, colNum, (radius - 1), matches, aoeSlots);
                }
            }
        }

        /**
         * @brief Check if any pieces on the board are moving
         * @return True if a piece is actively moving, false otherwise
         */
        public bool CheckAnyPieceMoving()
        {
            // Stops at the first moving piece found in row-major order.
            for (var row = 0; row < RowCount; row++)
            {
                for (var col = 0; col < ColCount; col++)
                {
                    var piece = GetPiece(row, col);
                    if (piece != null && piece.IsMoving)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void RegisterLighthouseOn(LighthouseBlocker blocker, float delay)
        {
            // The call is ignored when all lights are already on or the blocker was never
            // registered through SetPiece.
            if (_lightHousesOffCount == 0 || !_lightHouses.Contains(blocker))
            {
                return;
            }

            Events.Instance.Raise(new SequenceEvent() { Event = SequenceEvent.EventType.SEQUENCE_ITEM_REGISTER_LIGHTHOUSE_ON });

            _lightHousesOffCount--;
            // The last light turning on collects every registered lighthouse, each with the same
            // delay.
            if (_lightHousesOffCount == 0)
            {
                //All lights are on. Activate the collect on all lighthouses!
                foreach (var lightHouse in _lightHouses)
                {
                    lightHouse.CollectBlocker(delay);
                }
            }
        }

        public Spawner GetSpawner(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _spawners[row, column];
            }

            return null;
        }

        public Spawner GetSpawner(Slot slot)
        {
            if (slot == null)
            {
                return null;
            }

            return GetSpawner(slot.Info.Row, slot.Info.Column);
        }

        public void SetSpawner(int row, int column, Spawner spawner)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                // The spawner's Info is stamped with its cell, which SetSlotsOrders and
                // CalcAllSlotsReachabilities use to find the spawner's slot.
                if (spawner != null)
                {
                    spawner.Info.Row = row;
                    spawner.Info.Column = column;
                }

                _spawners[row, column] = spawner;
            }
        }

        /** Only physically remove spawner from the board*/
        public void RemoveSpawnerFromBoard(Spawner sp)
        {
            if (sp == null)
            {
                return;
            }

            var actualSpawner = GetSpawner(sp.Info.Row, sp.Info.Column);

            // The cell is cleared only if it still holds this same spawner.
            if (actualSpawner != null && sp.Equals(actualSpawner))
            {
                SetSpawner(sp.Info.Row, sp.Info.Column, null);
            }
        }

        public void DestroySpawner(Spawner sp)
        {
            if (sp != null)
            {
                RemoveSpawnerFromBoard(sp);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(sp.gameObject);
            }
        }

        public bool SpawnPieces(int unfillableSlotCount)
        {
            var updated = false;

            // Both counters are refreshed before any spawner runs in this step.
            EmptySlotCount = GetEmptySlotsCount() - unfillableSlotCount;
            CollectibleCount = GetCollectibleCount();

            // Spawners run in row-major order, and |= makes each one run even after an earlier one
            // has spawned.
            foreach (var spawner in _spawners)
            {
                if (spawner == null)
                {
                    continue;
                }

                updated |= spawner.Spawn();
            }

            return updated;
        }

        public void SetBehindBoardPiece(int row, int column, BehindBoardBaseObject behindPiece)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                if (behindPiece != null)
                {
                    behindPiece.Info.Row = row;
                    behindPiece.Info.Column = column;

                    // A swapper is registered in its color's list, and its color must be a
                    // matchable color, otherwise the dictionary index throws.
                    if (behindPiece.Info.Type == BoardPieceType.Swapper)
                    {
                        _swappers[behindPiece.Info.Color].Add((Swapper)behindPiece);
                    }
                }

                _behindBoardPieces[row, column] = behindPiece;
            }
        }

        public BehindBoardBaseObject GetBehindBoardPiece(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _behindBoardPieces[row, column];
            }

            return null;
        }

        public void RemovePieceFromBoard(BehindBoardBaseObject behindPiece)
        {
            if (behindPiece == null)
            {
                return;
            }

            var row = behindPiece.Info.Row;
            var col = behindPiece.Info.Column;

            var actualBehindPiece = GetBehindBoardPiece(row, col);
            // The cell is cleared only when it still holds this same behind-board piece.
            if (actualBehindPiece != null && behindPiece.Equals(actualBehindPiece))
            {
                SetBehindBoardPiece(row, col, null);
            }
        }

        public void DestroyBehindBoardPiece(BehindBoardBaseObject behindPiece, float delay = 0f)
        {
            if (behindPiece != null)
            {
                RemovePieceFromBoard(behindPiece);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(behindPiece.gameObject, delay);
            }
        }

        public void SetAboveBoardPiece(int row, int column, AboveBoardBaseObject abovePiece)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                if (abovePiece != null)
                {
                    abovePiece.Info.Row = row;
                    abovePiece.Info.Column = column;

                    // A bonus creator blocks the slot under it, and UnblockSlot refuses to unblock
                    // while it stays.
                    if (abovePiece.Info.Type == BoardPieceType.BonusCreator)
                    {
                        BlockSlot(row, column);
                    }
                }

                _aboveBoardPieces[row, column] = abovePiece;
            }
        }

        public AboveBoardBaseObject GetAboveBoardPiece(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _aboveBoardPieces[row, column];
            }

            return null;
        }

        /** physically remove the actual object from the board*/
        public void RemovePieceFromBoard(AboveBoardBaseObject abovePiece)
        {
            if (abovePiece == null)
            {
                return;
            }

            var row = abovePiece.Info.Row;
            var col = abovePiece.Info.Column;

            var actualAbovePiece = GetAboveBoardPiece(row, col);
            // The cell is cleared only when it still holds this same above-board piece.
            if (actualAbovePiece != null && abovePiece.Equals(actualAbovePiece))
            {
                SetAboveBoardPiece(row, col, null);
            }
        }

        public void DestroyAboveBoardPiece(AboveBoardBaseObject abovePiece, float delay = 0f)
        {
            if (abovePiece != null)
            {
                RemovePieceFromBoard(abovePiece);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(abovePiece.gameObject, delay);
            }
        }

        public List<AboveBoardBaseObject> GetAllVisibleAbovePieces()
        {
            var pieces = new List<AboveBoardBaseObject>();

            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            for (var row = minRow; row <= maxRow; row++)
            {
                for (var col = minCol; col <= maxCol; col++)
                {
                    var piece = GetAboveBoardPiece(row, col);
                    // Contains keeps each above-board piece once even if it covers several cells.
                    if (piece != null && !pieces.Contains(piece))
                    {
                        pieces.Add(piece);
                    }
                }
            }

            return pieces;
        }

        public void SetCollector(int row, int column, Collector collector)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                if (collector != null)
                {
                    collector.Info.Row = row;
                    collector.Info.Column = column;
                }

                _collectors[row, column] = collector;
            }
        }

        public Collector GetCollector(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _collectors[row, column];
            }

            return null;
        }

        /** physically remove the actual collector from the board*/
        public void RemoveCollectorFromBoard(Collector c)
        {
            if (c == null)
            {
                return;
            }

            var actualCollector = GetCollector(c.Info.Row, c.Info.Column);
            // The cell is cleared only when it still holds this same collector.
            if (actualCollector != null && c.Equals(actualCollector))
            {
                SetCollector(c.Info.Row, c.Info.Column, null);
            }
        }

        public void DestroyCollector(Collector c)
        {
            if (c != null)
            {
                RemoveCollectorFromBoard(c);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(c.gameObject);
            }
        }

        public List<BoardBaseObject> CollectAllPieces()
        {
            var collectedBoardPieces = new List<BoardBaseObject>();
            // Every collector is asked to Collect in row-major order, and only non-null results
            // are returned.
            for (var row = 0; row < RowCount; row++)
            {
                for (var col = 0; col < ColCount; col++)
                {
                    var c = GetCollector(row, col);
                    if (c != null)
                    {
                        var piece = c.Collect();
                        if (piece != null)
                        {
                            collectedBoardPieces.Add(piece);
                        }
                    }
                }
            }

            return collectedBoardPieces;
        }

        /**
        * @brief Get the number of Collectable in play
        * @param collectibles: An optional list of references to the Collectable pieces,
        * can be null if the references are not needed.
        * @return The number of Collectable pieces on the board
        */
        public int GetCollectibleCount(List<BoardBaseObject> collectibles = null)
        {
            var count = 0;
            // Scans the whole grid; a non-null list is appended to, not cleared first.
            foreach (var boardPiece in _pieces)
            {
                if (boardPiece != null && boardPiece.Info.Type.Equals(BoardPieceType.Collectible))
                {
                    count++;
                    if (collectibles != null)
                    {
                        collectibles.Add(boardPiece);
                    }
                }
            }

            return count;
        }

        /**
        * Get how far are the collectibles from the corresponding side of the board.
        */
        public int GetMinDistFromBound(out Side movingSide)
        {
            var collectibleList = new List<BoardBaseObject>();
            var minDist = int.MaxValue;
            GetCollectibleCount(collectibleList);

            // Determine the Side that the pieces will move
            Gravity moveGravity = GetGravityInVisibleArea();
            movingSide = GravityUtils.ToSide(moveGravity);

            foreach (BoardBaseObject collectible in collectibleList)
            {
                int row = collectible.Info.Row, col = collectible.Info.Column;

                // The distance runs to the window edge the pieces fall toward. Example: gravity
                // Down, window MaxRow 8 and a collectible at row 5 give 3. Any gravity not listed
                // is treated like Down.
                switch (moveGravity)
                {
                    case Gravity.Down:
                    default:
                        minDist = Math.Min(minDist, CurrentVisibleArea.MaxRow - row);
                        break;
                    case Gravity.Up:
                        minDist = Math.Min(minDist, row - CurrentVisibleArea.MinRow);
                        break;
                    case Gravity.Left:
                        minDist = Math.Min(minDist, CurrentVisibleArea.MaxColumn - col);
                        break;
                    case Gravity.Right:
                        minDist = Math.Min(minDist, col - CurrentVisibleArea.MinColumn);
                        break;
                }
            }

            // With no collectibles the loop never runs and int.MaxValue is returned.
            return minDist;
        }

        /** Hidden objects spawn from bottom of slot instead of top. Hence, the object is reversed. */
        public void SetHiddenObject(int row, int column, HiddenObject obj)
        {
            if (obj == null)
            {
                // A null object clears just this one cell; RemoveHiddenObjectFromBoard calls it
                // for each cell of a footprint.
                _hiddenObjects[row, column] = null;
                return;
            }

            var objWidth = obj.Width;
            var objHeight = obj.Height;

            // The anchor is the top-left of the footprint, which runs down and to the right.
            // Example: width 2 and height 3 at (4, 1) fill rows 4, 3, 2 and columns 1, 2. A
            // footprint that does not fit is ignored without any error.
            if (row >= objHeight - 1 && row < RowCount && column >= 0 && column <= ColCount - objWidth)
            {
                obj.Info.Row = row;
                obj.Info.Column = column;
                for (var r = row; r > row - objHeight; r--)
                {
                    for (var c = column; c < column + objWidth; c++)
                    {
                        _hiddenObjects[r, c] = obj;
                    }
                }
            }
        }

        public HiddenObject GetHiddenObject(int row, int column)
        {
            if (row >= 0 && row < RowCount && column >= 0 && column < ColCount)
            {
                return _hiddenObjects[row, column];
            }

            return null;
        }

        public int GetAllHiddenObjects(List<HiddenObject> hiddenObjList)
        {
            // Only objects not already in the list are added and counted, so a list that already
            // holds objects yields the number of new ones.
            var distinctCount = 0;
            foreach (var hiddenObj in _hiddenObjects)
            {
                if (hiddenObj != null && !hiddenObjList.Contains(hiddenObj))
                {
                    distinctCount++;
                    hiddenObjList.Add(hiddenObj);
                }
            }

            return distinctCount;
        }

        public int GetAllHiddenObjectsInVisibleArea(List<HiddenObject> hiddenObjList)
        {
            var distinctCount = 0;
            // Same as GetAllHiddenObjects, but only cells inside the visible window are read, so
            // an object that partly shows is included.
            var minRow = CurrentVisibleArea.MinRow;
            var maxRow = CurrentVisibleArea.MaxRow;
            var minCol = CurrentVisibleArea.MinColumn;
            var maxCol = CurrentVisibleArea.MaxColumn;

            for (var row = minRow; row <= maxRow; row++)
            {
                for (var col = minCol; col <= maxCol; col++)
                {
                    var hiddenObj = GetHiddenObject(row, col);
                    if (hiddenObj != null && !hiddenObjList.Contains(hiddenObj))
                    {
                        distinctCount++;
                        hiddenObjList.Add(hiddenObj);
                    }
                }
            }

            return distinctCount;
        }

        public void RemoveHiddenObjectFromBoard(HiddenObject obj)
        {
            if (obj == null)
            {
                return;
            }

            var row = obj.Info.Row;
            var col = obj.Info.Column;
            var width = obj.Width;
            var height = obj.Height;

            // The whole footprint is cleared only when the anchor cell still holds this same
            // object.
            var actualHiddenObj = GetHiddenObject(obj.Info.Row, obj.Info.Column);
            if (actualHiddenObj != null && actualHiddenObj.Equals(obj))
            {
                for (var r = row; r > row - height; r--)
                {
                    for (var c = col; c < col + width; c++)
                    {
                        SetHiddenObject(r, c, null);
                    }
                }
            }
        }

        public void DestroyHiddenObject(HiddenObject obj, float delay = 0f)
        {
            if (obj != null)
            {
                RemoveHiddenObjectFromBoard(obj);
                SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(obj.gameObject, delay);
            }
        }

        public void SetConveyorBelt(Conveyor belt)
        {
            // Belts are kept in a list, not a per-cell array, and this does not check whether a
            // belt is added twice.
            _conveyorBelts.Add(belt);
        }

        public void DestroyConveyorBelt(Conveyor belt)
        {
            // The belt is unregistered and pooled, and DestroyBoard goes over a copy because of
            // this removal.
            _conveyorBelts.Remove(belt);
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(belt.gameObject);
        }

        public List<Conveyor> GetAllConveyorBelts()
        {
            // This returns the live list, so a caller that changes it changes the board's
            // registry.
            return _conveyorBelts;
        }

        /// <summary>
        /// Belts with a node inside the visible area (the board tutorial highlights them).
        /// </summary>
        public List<Conveyor> GetAllVisibleConveyorBelts()
        {
            // A belt counts as visible when any one of its linked nodes lies inside the window.
            return _conveyorBelts.FindAll(belt => belt.Info.LinkedNodes.Exists(node => CurrentVisibleArea.InsideVisibleArea(node.Position.row, node.Position.column)));
        }

        /// <summary>
        /// The board tutorial's names for the size: columns across, rows up.
        /// </summary>
        public int Width { get { return ColCount; } }
        /// <summary>
        /// Width equals ColCount and Height equals RowCount, both read live.
        /// </summary>
        public int Height { get { return RowCount; } }

        /// <summary>
        /// This exposes the live collector array, not a copy.
        /// </summary>
        public Collector[,] Collectors { get { return _collectors; } }

        /// <summary>
        /// The pieces standing on a behind-board piece, visible ones only.
        /// </summary>
        public List<BoardBaseObject> GetAllPieceOnBehindBoardPieces()
        {
            // Only the cell stored in each visible piece's Info is checked for a behind-board
            // piece.
            return GetAllVisiblePieces().FindAll(piece => GetBehindBoardPiece(piece.Info.Row, piece.Info.Column) != null);
        }

        public List<BoardBaseObject> GetAllCagedPieces()
        {
            // Collects visible pieces whose IsCaged flag is set.
            return GetAllVisiblePieces().FindAll(piece => piece.IsCaged);
        }

        /// <summary>
        /// The portals at the ends of the slots' tunnels, each once.
        /// </summary>
        public List<Portal> GetAllPortals()
        {
            // Contains keeps each portal once even when several slots refer to the same portal.
            var portals = new List<Portal>();
            foreach (var slot in _slots)
            {
                if (slot != null && slot.Tunnel != null && slot.Tunnel.Portal != null && !portals.Contains(slot.Tunnel.Portal))
                {
                    portals.Add(slot.Tunnel.Portal);
                }
            }
            return portals;
        }

        /**
         * Swappers in BehindBoard will swap 2 of them together each time the board stops
         * Return true if swapped happens
         * */
        public bool StartSwappers()
        {
            // For each color, the swappers that can be swapped are paired at random and each pair
            // is swapped. The method returns true only when some color's SwapWith calls add up to
            // a non-zero count.
            var didUpdate = false;
            var didAnySwap = true;
            var didAnythingUpdate = false;

            foreach (var color in _swappers.Keys)
            {
                // Only swappers that CanBeSwapped are candidates; a color with fewer than two is
                // skipped.
                var swappers = _swappers[color].Where(s => s.CanBeSwapped()).ToList();

                if (swappers.Count <= 1)
                {
                    didAnythingUpdate |= didUpdate;
                    continue;
                }

                //Count will go down everytime we swaps, if there's an odd number left, it's fine
                var swapCount = 0;
                // Each pick is removed from the candidates, so every swapper is used once; with an
                // odd count, one is left unpaired.
                while (swappers.Count > 1)
                {
                    var swap1 = swappers[SingletonGameObject<RandomNumberManager>.Instance.Range(0, swappers.Count, true)];
                    swappers.Remove(swap1);
                    var swap2 = swappers[SingletonGameObject<RandomNumberManager>.Instance.Range(0, swappers.Count, true)];
                    swappers.Remove(swap2);

                    swapCount += swap1.SwapWith(swap2);
                }

                // didUpdate stays false, so a color whose swaps all returned 0 leaves the result
                // unchanged.
                if (swapCount == 0)
                {
                    didAnythingUpdate |= didUpdate;
                }
                else
                {
                    didAnythingUpdate |= didAnySwap;
                }
            }

            return didAnythingUpdate;
        }
    }
}
