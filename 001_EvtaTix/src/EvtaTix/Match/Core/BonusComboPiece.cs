/*
 * Runs the board effect for a piece that stands for a pair of special pieces combined, once it is
 * matched. Init builds the combo's own BoardPieceInfo from the two source pieces and keeps them as
 * Origin1 and Origin2. Matched then dispatches once on ComboType to a handler, which collects
 * target pieces, starts VFXManager effects, locks the target slots for the effect's length and
 * calls Matched on each target with a timed delay. Handlers that return a duration push back the
 * combo's own removal by that amount. Handlers for pairs with a MatchSix can set
 * _pendingComboType, after which Matched queues a second combo piece in
 * BoardManager.PendingMatches. A piece initialised with isPending true runs as that second round
 * and does not request another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using EvtaTix.Constants;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A BonusPiece whose effect depends on which two special piece kinds it was built from; its
    /// own Info has type BonusCombo and is marked not matchable.
    /// </summary>
    public class BonusComboPiece : BonusPiece
    {
        /// <summary>
        /// The pair of piece kinds as OR-ed ComboMatchType flags. OR-ing a flag with itself leaves
        /// it unchanged, so a pair of like pieces gives one flag, and MatchFour alone means two
        /// match-fours. Set after base.Init and read by Matched and GetObjectivePieceName.
        /// </summary>
        public ComboMatchType ComboType { get; private set; }

        /// <summary>
        /// Set by a MatchSix handler while Matched runs; Init resets it to None. Any other value at
        /// the end of Matched makes a second-round piece of this type.
        /// </summary>
        private ComboMatchType _pendingComboType;

        /// <summary>
        /// Board info of the two source pieces, kept so the second round can be built from the same
        /// pair. MatchFiveAndSix recolours both before that happens, and TwoMatchFive reads
        /// Origin2's cell to find the partner piece.
        /// </summary>
        public BoardPieceInfo Origin1 { get; private set; }
        public BoardPieceInfo Origin2 { get; private set; }

        /// <summary>
        /// Guard so repeated Matched calls from overlapping effects run the combo only once; Init
        /// clears it.
        /// </summary>
        private bool _isMatched;

        /// <summary>
        /// True for a piece created as a second round. It hides the renderer in Init, selects
        /// second-round timings in the MatchSix handlers and stops them from requesting yet another
        /// round.
        /// </summary>
        private bool _isDelayedPiece;

        /// <summary>
        /// Colour rule: if info1 is a MatchFive or MatchSix, the combo takes info2's colour; else
        /// if info2 is one, it takes info1's; else it keeps info1's. Example: info1 a MatchSix and
        /// info2 a regular piece gives info2's colour. Two rainbow pieces also give info2's colour,
        /// since info1 is checked first. A null contentID clears the sprite, and isPending starts
        /// the piece with its renderer off.
        /// </summary>
        public void Init(Board board, BoardPieceInfo info1, BoardPieceInfo info2, ComboMatchType comboType, bool isPending = false, string contentID = null, bool placeholder = false)
        {
            gameObject.layer = LayerMask.NameToLayer(Constants.Constants.EffectsRaycastLayerName);
            // Per-use state is reset so an instance that is initialised again starts unmatched,
            // with no second round requested.
            _isMatched = false;
            _pendingComboType = ComboMatchType.None;
            // The origins are new BoardPieceInfo objects, so later colour changes to Origin1 and
            // Origin2 act on these and not on the caller's info1 and info2.
            Origin1 = new BoardPieceInfo(info1);
            Origin2 = new BoardPieceInfo(info2);

            var info = new BoardPieceInfo(info1);
            info.Type = BoardPieceType.BonusCombo;
            info.IsMatchable = false;
            if (info1.Type == BoardPieceType.MatchFive || info1.Type == BoardPieceType.MatchSix)
            {
                info.Color = info2.Color;
            }
            else if (info2.Type == BoardPieceType.MatchFive || info2.Type == BoardPieceType.MatchSix)
            {
                info.Color = info1.Color;
            }

            if (contentID != null)
            {
                _renderer.sprite = ContentManager.Instance.GetSprite(contentID);
            }
            else
            {
                _renderer.sprite = null;
            }


            // base.Init receives the finished info, so its type and colour are settled before this
            // call; ComboType and the delayed flag are set only after it.
            base.Init(board, info, placeholder);
            ComboType = comboType;
            _isDelayedPiece = isPending;

            if (isPending)
            {
                _renderer.enabled = false;
            }
        }

        /// <summary>
        /// Runs the combo effect once, then hands the combo's own removal to the base with
        /// visualDelay plus the handler's duration. The line and area handlers return nothing, so
        /// duration stays 0 for them; the colour and whole-board handlers return their effect
        /// length. Only the two Regular handlers receive visualDelay, and the others start their
        /// effects with no delay of their own. isAjacentMatch is not read here, and base.Matched is
        /// always called with false.
        /// </summary>
        public override void Matched(bool isAjacentMatch = false, float visualDelay = 0f)
        {
            if (_isMatched)
            {
                return;
            }
            _isMatched = true;

            float duration = 0f;

            // Single-flag cases are pairs of like pieces and two-flag cases are mixed pairs. Any
            // other value falls to default, and only the base match runs.
            switch (ComboType)
            {
                case ComboMatchType.MatchFour:
                    TwoMatchFour();
                    break;
                case ComboMatchType.MatchFive:
                    duration = TwoMatchFive();
                    break;
                case ComboMatchType.MatchSix:
                    duration = TwoMatchSix(_isDelayedPiece);
                    break;
                case ComboMatchType.MatchT:
                    TwoMatchT();
                    break;
                case ComboMatchType.MatchL:
                    TwoMatchL();
                    break;
                case ComboMatchType.Regular | ComboMatchType.MatchFive:
                    duration = MatchFiveAndRegular(visualDelay);
                    break;
                case ComboMatchType.Regular | ComboMatchType.MatchSix:
                    duration = MatchSixAndRegular(visualDelay, _isDelayedPiece);
                    break;
                case ComboMatchType.MatchFour | ComboMatchType.MatchL:
                    MatchFourAndL();
                    break;
                case ComboMatchType.MatchFour | ComboMatchType.MatchT:
                    MatchFourAndT();
                    break;
                case ComboMatchType.MatchFour | ComboMatchType.MatchFive:
                    duration = MatchFourAndFive();
                    break;
                case ComboMatchType.MatchFour | ComboMatchType.MatchSix:
                    duration = MatchFourAndSix(_isDelayedPiece);
                    break;
                case ComboMatchType.MatchFive | ComboMatchType.MatchSix:
                    duration = MatchFiveAndSix(_isDelayedPiece);
                    break;
                case ComboMatchType.MatchFive | ComboMatchType.MatchT:
                    duration = MatchFiveAndT();
                    break;
                case ComboMatchType.MatchFive | ComboMatchType.MatchL:
                    duration = MatchFiveAndL();
                    break;
                case ComboMatchType.MatchSix | ComboMatchType.MatchT:
                    duration = MatchSixAndT(_isDelayedPiece);
                    break;
                case ComboMatchType.MatchSix | ComboMatchType.MatchL:
                    duration = MatchSixAndL(_isDelayedPiece);
                    break;
                case ComboMatchType.MatchL | ComboMatchType.MatchT:
                    MatchTAndL();
                    break;
                default:
                    break;
            }

            // Example: a visualDelay of 0.2 and a handler returning 1.5 give the base a delay of
            // 1.7.
            float totalDelay = visualDelay + duration;

            base.Matched(false, totalDelay);

            // A MatchSix handler asked for a repeat. The new combo piece is built from the same
            // origins with the pending type, true and a MatchSix rainbow sprite id. It is wrapped
            // in a MatchInfo and queued on BoardManager.PendingMatches, and ActivateMatchSix is
            // timed to visualDelay plus duration, when this round's effect ends. This runs after
            // base.Matched, so this combo is already scheduled for removal.
            if (_pendingComboType != ComboMatchType.None)
            {
                var m6 = SingletonGameObject<BoardManager>.Instance.CreateBonusComboPiece(Origin1, Origin2, _pendingComboType, true, BoardPieceUtilities.GetRainbowPieceID(BoardPieceType.MatchSix));
                SingletonGameObject<BoardManager>.Instance.PendingMatches.Add(new MatchInfo(m6));
                SingletonGameObject<VFXManager>.Instance.ActivateMatchSix(m6, visualDelay + duration);
            }
            // Cleared on every first call, whichever case ran, including default.
            GameBoard.IsTemporary = false;
        }

        /// <summary>
        /// Returns a name only for a match-five paired with a regular piece, or for a match-six
        /// paired with a regular piece on its delayed round; every other combo returns null.
        /// spriteId always equals the returned name.
        /// </summary>
        protected override string GetObjectivePieceName(out string spriteId)
        {
            string pieceName = null;
            if (ComboType == (ComboMatchType.Regular | ComboMatchType.MatchFive))
            {
                pieceName = "MATCH_FIVE_PIECE";
            }
            else if (ComboType == (ComboMatchType.Regular | ComboMatchType.MatchSix) && _isDelayedPiece)
            {
                pieceName = "MATCH_SIX_PIECE";
            }
            spriteId = pieceName;
            return pieceName;
        }

        #region 2 like-combo

        /// <summary>
        /// Clears the full row and column through the combo in one stage. Each target's delay is
        /// its world distance divided by twice BonusTrailMoveSpeed; with a speed of 5, a piece 3
        /// units away is matched at 0.3. Slots lock for VisibleBoardRowCount at that same rate, the
        /// time a line takes to cover the visible board height.
        /// </summary>
        private void TwoMatchFour()
        {
            var affectedPieces = new List<BoardBaseObject>();
            var affectedSlots = new List<Slot>();
            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed);

            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            List<Vector3> slotPositions = affectedSlots.ConvertAll(s => s.transform.position).ToList();
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slotPositions, 0f);
            SingletonGameObject<VFXManager>.Instance.InitCrossTrails(transform.position, Info.Color, 0f);
            LockSlots(affectedSlots, boardCrossDuration);
            foreach (BoardBaseObject p in affectedPieces)
            {
                // Filter used by every handler: skip the combo itself, pieces already destroyed
                // and types that BoardPieceUtilities excludes from bonus effects.
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay);
                }
            }
        }

        /// <summary>
        /// Two stages. First, an area burst gathered by GetAoE with size 4 fires at once. Then,
        /// after BonusComboSecondEffectDelay, the row, column and both diagonals fire. Area targets
        /// wait by ring (the larger of row and column distance) times a quarter of
        /// AOE3ExplosionDuration, so ring 4 lands at the full duration. A piece 2 rows and 1 column
        /// away is ring 2 and waits half of it.
        /// </summary>
        private void TwoMatchT()
        {
            var affectedPieces = new List<BoardBaseObject>();
            var pieces = new List<BoardBaseObject>();
            var affectedSlots = new List<Slot>();
            var slots = new List<Slot>();
            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed);

            GameBoard.GetDiagonal(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetAntiDiagonal(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetAoE(Info.Row, Info.Column, 4, pieces, slots);

            var slots1Pos = slots.ConvertAll(s => s.transform.position).ToList();
            var slots2Pos = affectedSlots.ConvertAll(s => s.transform.position).ToList();
            // The area slots are merged in only after slots2Pos is taken, so the delayed flash
            // covers just the lines, while LockSlots gets both sets with each slot listed once.
            foreach (Slot s in slots)
            {
                if (!affectedSlots.Contains(s)) { affectedSlots.Add(s); }
            }

            SingletonGameObject<VFXManager>.Instance.InitAoe3Explosion(Info.Color, transform.position, slots1Pos, 0f, true);
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots2Pos, Constants.Constants.BonusComboSecondEffectDelay);
            SingletonGameObject<VFXManager>.Instance.Init8WayTrails(transform.position, Info.Color, Constants.Constants.BonusComboSecondEffectDelay);
            // The lock covers the line crossing time plus the second-stage delay, because the
            // lines start late.
            var totalDuration = boardCrossDuration + Constants.Constants.BonusComboSecondEffectDelay;
            LockSlots(affectedSlots, totalDuration);

            foreach (BoardBaseObject p in pieces)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    int range = Mathf.Max(Mathf.Abs(p.Info.Row - Info.Row), Mathf.Abs(p.Info.Column - Info.Column));
                    float delay = range * Constants.Constants.AOE3ExplosionDuration / 4;
                    p.Matched(false, delay);
                }
            }

            foreach (BoardBaseObject p in affectedPieces)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    // Line targets use the distance rule of TwoMatchFour, shifted by
                    // BonusComboSecondEffectDelay so they follow the area burst.
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay + Constants.Constants.BonusComboSecondEffectDelay);
                }
            }
        }

        /// <summary>
        /// Same two stages as TwoMatchT, but the second stage is only the row and column, drawn
        /// with cross trails instead of eight-way trails. The lock time below already includes the
        /// second-stage delay.
        /// </summary>
        private void TwoMatchL()
        {
            var affectedPieces = new List<BoardBaseObject>();
            var pieces = new List<BoardBaseObject>();
            var affectedSlots = new List<Slot>();
            var slots = new List<Slot>();
            GameBoard.GetAoE(Info.Row, Info.Column, 4, pieces, slots);
            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);


            // Taken before the area slots are merged, so the delayed flash shows only row and
            // column slots.
            var slots2Pos = affectedSlots.ConvertAll(s => s.transform.position).ToList();
            foreach (Slot s in slots)
            {
                if (!affectedSlots.Contains(s)) { affectedSlots.Add(s); }
            }
            var slots1Pos = slots.ConvertAll(s => s.transform.position).ToList();

            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed) + Constants.Constants.BonusComboSecondEffectDelay;
            SingletonGameObject<VFXManager>.Instance.InitAoe3Explosion(Info.Color, transform.position, slots1Pos, 0f, true);
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots2Pos, Constants.Constants.BonusComboSecondEffectDelay);
            SingletonGameObject<VFXManager>.Instance.InitCrossTrails(transform.position, Info.Color, Constants.Constants.BonusComboSecondEffectDelay);
            LockSlots(affectedSlots, boardCrossDuration);

            foreach (BoardBaseObject p in pieces)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    int range = Mathf.Max(Mathf.Abs(p.Info.Row - Info.Row), Mathf.Abs(p.Info.Column - Info.Column));
                    // Example: with an AOE3ExplosionDuration of 0.8, a ring-3 piece is matched at
                    // 0.6.
                    float delay = range * Constants.Constants.AOE3ExplosionDuration / 4;
                    p.Matched(false, delay);
                }
            }
            foreach (BoardBaseObject p in affectedPieces)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay + Constants.Constants.BonusComboSecondEffectDelay);
                }
            }
        }

        #endregion

        #region 2 double-combo

        // match 4 and t
        private void MatchFourAndT()
        {
            // Clears the row, column and both diagonals in one stage with no area burst. Delays
            // follow the distance rule of TwoMatchFour, and the locks last one board crossing.
            var affectedPieces = new List<BoardBaseObject>();
            var affectedSlots = new List<Slot>();

            GameBoard.GetDiagonal(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetAntiDiagonal(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces, affectedSlots, true, true);

            var slotsPos = affectedSlots.ConvertAll(s => s.transform.position).ToList();
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slotsPos, 0f);
            SingletonGameObject<VFXManager>.Instance.Init8WayTrails(transform.position, Info.Color, 0f);
            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed);
            LockSlots(affectedSlots, boardCrossDuration);
            foreach (BoardBaseObject p in affectedPieces)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay);
                }
            }
        }

        // match 4 and l
        private void MatchFourAndL()
        {
            // Clears a band three cells wide each way. The rows above, at and below the combo fire
            // in the first stage, and the three columns fire after BonusComboSecondEffectDelay.
            // Rows and columns go to separate lists so each list gets its own delay and flash.
            var affectedPieces1 = new List<BoardBaseObject>();
            var affectedSlots1 = new List<Slot>();
            var affectedPieces2 = new List<BoardBaseObject>();
            var affectedSlots2 = new List<Slot>();
            // Keys are neighbour positions one world unit off the combo, and values mark an extra
            // row (true) or column (false) for Init3X3Trails. The four offsets differ, so Add
            // cannot hit a duplicate key.
            var secondExtraCross = new Dictionary<Vector3, bool>();

            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces1, affectedSlots1, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces2, affectedSlots2, true, true);

            // Neighbour lines are added only inside CurrentVisibleArea. For a combo on MinRow the
            // row above is skipped, leaving two rows and no entry for it in the dictionary.
            if (Info.Row - 1 >= GameBoard.CurrentVisibleArea.MinRow)
            {
                GameBoard.GetEntireRow(Info.Row - 1, Info.Column, affectedPieces1, affectedSlots1, true, true);
                Vector3 position = transform.position + new Vector3(0, -1);
                secondExtraCross.Add(position, true);
            }

            if (Info.Row + 1 <= GameBoard.CurrentVisibleArea.MaxRow)
            {
                GameBoard.GetEntireRow(Info.Row + 1, Info.Column, affectedPieces1, affectedSlots1, true, true);
                Vector3 position = transform.position + new Vector3(0, 1);
                secondExtraCross.Add(position, true);
            }

            if (Info.Column - 1 >= GameBoard.CurrentVisibleArea.MinColumn)
            {
                GameBoard.GetEntireColumn(Info.Row, Info.Column - 1, affectedPieces2, affectedSlots2, true, true);
                Vector3 position = transform.position + new Vector3(-1, 0);
                secondExtraCross.Add(position, false);
            }

            if (Info.Column + 1 <= GameBoard.CurrentVisibleArea.MaxColumn)
            {
                GameBoard.GetEntireColumn(Info.Row, Info.Column + 1, affectedPieces2, affectedSlots2, true, true);
                Vector3 position = transform.position + new Vector3(1, 0);
                secondExtraCross.Add(position, false);
            }

            var slots1Pos = affectedSlots1.ConvertAll(s => s.transform.position).ToList();
            var slots2Pos = affectedSlots2.ConvertAll(s => s.transform.position).ToList();
            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed);
            // Both lists lock for the crossing time plus the second-stage delay, so the column
            // stage is covered too.
            var totalDuration = boardCrossDuration + Constants.Constants.BonusComboSecondEffectDelay;
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots1Pos, 0f);
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots2Pos, Constants.Constants.BonusComboSecondEffectDelay);
            SingletonGameObject<VFXManager>.Instance.Init3X3Trails(transform.position, Info.Color, secondExtraCross, Constants.Constants.BonusComboSecondEffectDelay);
            LockSlots(affectedSlots1, totalDuration);
            LockSlots(affectedSlots2, totalDuration);

            foreach (BoardBaseObject p in affectedPieces1)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay);
                }
            }

            foreach (BoardBaseObject p in affectedPieces2)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay + Constants.Constants.BonusComboSecondEffectDelay);
                }
            }

        }

        // match L and T
        private void MatchTAndL()
        {
            // Three stages, each BonusComboSecondEffectDelay apart: both diagonals, then the three
            // rows through and beside the combo, then the three columns. Lists 1, 2 and 3 hold
            // rows, columns and diagonals, so the flashes and Matched loops use them in the order
            // 3, 1, 2.
            var affectedPieces1 = new List<BoardBaseObject>();
            var affectedSlots1 = new List<Slot>();
            var affectedPieces2 = new List<BoardBaseObject>();
            var affectedSlots2 = new List<Slot>();
            var affectedPieces3 = new List<BoardBaseObject>();
            var affectedSlots3 = new List<Slot>();
            var secondExtraCross = new Dictionary<Vector3, bool>();

            GameBoard.GetEntireRow(Info.Row, Info.Column, affectedPieces1, affectedSlots1, true, true);
            GameBoard.GetEntireColumn(Info.Row, Info.Column, affectedPieces2, affectedSlots2, true, true);
            GameBoard.GetDiagonal(Info.Row, Info.Column, affectedPieces3, affectedSlots3, true, true);
            GameBoard.GetAntiDiagonal(Info.Row, Info.Column, affectedPieces3, affectedSlots3, true, true);

            // Same visible-area bounds and dictionary encoding as in MatchFourAndL.
            if (Info.Row - 1 >= GameBoard.CurrentVisibleArea.MinRow)
            {
                GameBoard.GetEntireRow(Info.Row - 1, Info.Column, affectedPieces1, affectedSlots1, true, true);
                Vector3 position = transform.position + new Vector3(0, -1);
                secondExtraCross.Add(position, true);
            }

            if (Info.Row + 1 <= GameBoard.CurrentVisibleArea.MaxRow)
            {
                GameBoard.GetEntireRow(Info.Row + 1, Info.Column, affectedPieces1, affectedSlots1, true, true);
                Vector3 position = transform.position + new Vector3(0, 1);
                secondExtraCross.Add(position, true);
            }

            if (Info.Column - 1 >= GameBoard.CurrentVisibleArea.MinColumn)
            {
                GameBoard.GetEntireColumn(Info.Row, Info.Column - 1, affectedPieces2, affectedSlots2, true, true);
                Vector3 position = transform.position + new Vector3(-1, 0);
                secondExtraCross.Add(position, false);
            }

            if (Info.Column + 1 <= GameBoard.CurrentVisibleArea.MaxColumn)
            {
                GameBoard.GetEntireColumn(Info.Row, Info.Column + 1, affectedPieces2, affectedSlots2, true, true);
                Vector3 position = transform.position + new Vector3(1, 0);
                secondExtraCross.Add(position, false);
            }

            var slots1Pos = affectedSlots3.ConvertAll(s => s.transform.position).ToList();
            var slots2Pos = affectedSlots1.ConvertAll(s => s.transform.position).ToList();
            var slots3Pos = affectedSlots2.ConvertAll(s => s.transform.position).ToList();
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots1Pos, 0f);
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots2Pos, Constants.Constants.BonusComboSecondEffectDelay);
            SingletonGameObject<VFXManager>.Instance.InitSlotActivationFlash(slots3Pos, 2 * Constants.Constants.BonusComboSecondEffectDelay);
            // The 3x3 and eight-way trails start at one stage delay, together with the row stage
            // rather than the diagonals.
            SingletonGameObject<VFXManager>.Instance.Init3X3With8WayTrails(transform.position, Info.Color, secondExtraCross, Constants.Constants.BonusComboSecondEffectDelay);
            // Every lock lasts the crossing time plus two stage delays, so the last stage (the
            // columns) is covered.
            float boardCrossDuration = Constants.Constants.VisibleBoardRowCount / (2 * Constants.Constants.BonusTrailMoveSpeed) + Constants.Constants.BonusComboSecondEffectDelay * 2;

            LockSlots(affectedSlots1, boardCrossDuration);
            LockSlots(affectedSlots2, boardCrossDuration);
            LockSlots(affectedSlots3, boardCrossDuration);
            foreach (BoardBaseObject p in affectedPieces3)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay);
                }
            }

            foreach (BoardBaseObject p in affectedPieces1)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay + Constants.Constants.BonusComboSecondEffectDelay);
                }
            }

            foreach (BoardBaseObject p in affectedPieces2)
            {
                if (p != this && !p.IsDestroyed && BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    float delay = (p.transform.position - transform.position).magnitude / (2 * Constants.Constants.BonusTrailMoveSpeed);
                    p.Matched(false, delay + 2 * Constants.Constants.BonusComboSecondEffectDelay);
                }
            }
        }

        // match 5 and regular
        private float MatchFiveAndRegular(float delay)
        {
            // Targets the visible pieces of the combo colour that the colour breaker affects. If
            // none qualify, nothing happens and 0 is returned. Otherwise LaunchM5Trails yields
            // times read by target index, and its last entry becomes the duration. Each target
            // gets a beam burst at its own time plus delay, but all targets are matched together
            // at duration plus delay.
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);

            float dur = 0f;

            if (allPiecesOnBoard.Any(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)))
            {
                // The filtered list keeps the order of the positions sent to LaunchM5Trails, so
                // beamTimes[i] belongs to allPiecesOnBoard[i]. Skipped pieces are passed over by
                // index and never removed, which keeps the two lists aligned.
                allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
                int pieceCount = allPiecesOnBoard.Count;

                List<BoardBaseObject> addPieceList = new List<BoardBaseObject>();
                var positions = allPiecesOnBoard.ConvertAll(p => p.transform.position).ToList();
                var beamTimes = SingletonGameObject<VFXManager>.Instance.LaunchM5Trails(this, positions, Info.Color, delay);
                // The last time in the list stands for the length of the whole colour pass.
                dur = beamTimes.Last();
                var explodeDuration = dur + Constants.Constants.IdolExplosionDuration;
                // The combo's slot and every target slot lock for the duration plus
                // IdolExplosionDuration, shifted by delay. For example, a last beam of 0.8, an
                // explosion of 0.5 and a delay of 0.2 lock for 1.5.
                GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDuration+delay);

                for (int i = 0; i < pieceCount; i++)
                {
                    BoardBaseObject p = allPiecesOnBoard[i];
                    if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                    {
                        continue;
                    }
                    GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDuration + delay);
                    SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, beamTimes[i] + delay, false);
                    addPieceList.Add(p);
                }

                // Targets are matched only after every burst is scheduled, and all at one shared
                // time.
                foreach (BoardBaseObject p in addPieceList)
                {
                    p.Matched(false, dur + delay);
                }
            }
            return dur;
        }

        private float MatchSixAndRegular(float delay, bool secondRound = false)
        {
            // Same flow as MatchFiveAndRegular, with arcs from CreateArcs in place of trails and
            // bursts flagged true. CreateArcs gets the combo's grid position as (column, row), the
            // target list itself, Green, delay and secondRound.
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            float dur = 0f;

            if (allPiecesOnBoard.Any(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)))
            {
                allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
                int pieceCount = allPiecesOnBoard.Count;
                List<BoardBaseObject> addPieceList = new List<BoardBaseObject>();

                var arcTimes = SingletonGameObject<VFXManager>.Instance.CreateArcs(this, new Vector2(Info.Column, Info.Row), allPiecesOnBoard, BoardPieceColor.Green, delay, true, secondRound);
                dur = arcTimes.Last();
                var explodeDuration = dur + Constants.Constants.IdolExplosionDuration;
                GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDuration + delay);

                for (int i = 0; i < pieceCount; i++)
                {
                    BoardBaseObject p = allPiecesOnBoard[i];
                    if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                    {
                        continue;
                    }
                    GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDuration + delay);
                    SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, arcTimes[i] + delay, true);
                    addPieceList.Add(p);
                }

                foreach (BoardBaseObject p in addPieceList)
                {
                    p.Matched(false, dur + delay);
                }

                // Only a first round that found targets requests the Regular plus MatchSix repeat.
                // With no targets, or on the second round, the chain ends here.
                if (!secondRound)
                {
                    _pendingComboType = ComboMatchType.Regular | ComboMatchType.MatchSix;
                }
            }
            return dur;
        }

        /// <summary>
        /// Colour-breaker pass on the combo colour with no start delay. Plain Gem targets are first
        /// turned into a MatchT when GenerateFloat(true) is below 0.5, otherwise into a MatchL. An
        /// empty target list skips LaunchM5Trails, and LastOrDefault then gives a duration of 0.
        /// Returns that duration.
        /// </summary>
        private float MatchFourAndFive()
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            // m5Pieces is the list that actually gets matched. It starts as a copy, so entries can
            // be removed and replaced while the loop indexes the original, whose order still lines
            // up with beamTimes.
            var m5Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var allPositions = allPiecesOnBoard.ConvertAll(p => p.transform.position).ToList();
            var beamTimes = allPositions.Count > 0 ? SingletonGameObject<VFXManager>.Instance.LaunchM5Trails(this, allPositions, Info.Color, 0) : new List<float>();
            var dur = beamTimes.LastOrDefault();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m5Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                // The Gem is swapped for a new movable special piece built from its info.
                // ReplacePiece is timed to this target's beam, and its return value replaces the
                // Gem in m5Pieces (appended at the end) and receives the burst.
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m5Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = SingletonGameObject<RandomNumberManager>.Instance.GenerateFloat(true) < 0.5f ? BoardPieceType.MatchT : BoardPieceType.MatchL;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), beamTimes[i]);
                    m5Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, beamTimes[i], false);
            }

            // Every remaining target, replaced ones included, is matched at the shared duration; a
            // caged piece is sent Matched twice with that same delay.
            foreach(var p in m5Pieces)
            {
                if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }

                p.Matched(false, dur);
            }

            return dur;
        }

        /// <summary>
        /// Same as MatchFourAndFive, but uses arcs from CreateArcs (Green, no start delay,
        /// secondRound), and bursts are flagged true. The caller's _isDelayedPiece arrives as
        /// secondRound.
        /// </summary>
        private float MatchFourAndSix(bool secondRound)
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            var m6Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var arcTimes = SingletonGameObject<VFXManager>.Instance.CreateArcs(this, new Vector2(Info.Column, Info.Row), allPiecesOnBoard, BoardPieceColor.Green, 0, true, secondRound);
            var dur = arcTimes.Last();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m6Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m6Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = SingletonGameObject<RandomNumberManager>.Instance.GenerateFloat(true) < 0.5f ? BoardPieceType.MatchT : BoardPieceType.MatchL;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), arcTimes[i]);
                    m6Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, arcTimes[i], true);
            }

            foreach (var p in m6Pieces)
            {
                if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }

                p.Matched(false, dur);
            }

            // Unlike MatchSixAndRegular, the repeat is requested here on every first round,
            // whether or not targets were found.
            if (!secondRound)
            {
                _pendingComboType = ComboMatchType.Regular | ComboMatchType.MatchSix;
            }

            return dur;
        }

        /// <summary>
        /// Same as MatchFourAndFive, except a Gem always becomes a MatchT instead of a random
        /// choice.
        /// </summary>
        private float MatchFiveAndT()
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            var m5Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var allPositions = allPiecesOnBoard.ConvertAll(p => p.transform.position).ToList();
            var beamTimes = allPositions.Count > 0 ? SingletonGameObject<VFXManager>.Instance.LaunchM5Trails(this, allPositions, Info.Color, 0) : new List<float>();
            var dur = beamTimes.LastOrDefault();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m5Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m5Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = BoardPieceType.MatchT;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), beamTimes[i]);
                    m5Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, beamTimes[i], false);
            }

            foreach (var p in m5Pieces)
            {
                if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }

                p.Matched(false, dur);
            }
            return dur;
        }

        /// <summary>
        /// Same as MatchFourAndFive, except a Gem always becomes a MatchL.
        /// </summary>
        private float MatchFiveAndL()
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            var m5Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var allPositions = allPiecesOnBoard.ConvertAll(p => p.transform.position).ToList();
            var beamTimes = allPositions.Count > 0 ? SingletonGameObject<VFXManager>.Instance.LaunchM5Trails(this, allPositions, Info.Color, 0) : new List<float>();
            var dur = beamTimes.LastOrDefault();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m5Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m5Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = BoardPieceType.MatchL;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), beamTimes[i]);
                    m5Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, beamTimes[i], false);
            }

            foreach (var p in m5Pieces)
            {
                if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }

                p.Matched(false, dur);
            }

            return dur;
        }

        /// <summary>
        /// Same as MatchFourAndSix, except a Gem always becomes a MatchT; a first round still
        /// requests the Regular plus MatchSix repeat.
        /// </summary>
        private float MatchSixAndT(bool secondRound)
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            var m6Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var arcTimes = SingletonGameObject<VFXManager>.Instance.CreateArcs(this, new Vector2(Info.Column, Info.Row), allPiecesOnBoard, BoardPieceColor.Green, 0, true, secondRound);
            var dur = arcTimes.Last();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m6Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m6Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = BoardPieceType.MatchT;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), arcTimes[i]);
                    m6Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, arcTimes[i], true);
            }

            foreach (var p in m6Pieces)
            { if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }
                p.Matched(false, dur);
            }

            if (!secondRound)
            {
                _pendingComboType = ComboMatchType.Regular | ComboMatchType.MatchSix;
            }

            return dur;
        }

        /// <summary>
        /// Same as MatchFourAndSix, except a Gem always becomes a MatchL; a first round still
        /// requests the repeat.
        /// </summary>
        private float MatchSixAndL(bool secondRound)
        {
            var allPiecesOnBoard = GameBoard.FindAllVisiblePieces(Info.Color);
            allPiecesOnBoard = allPiecesOnBoard.Where(p => BoardPieceUtilities.IsAffectByColorBreaker(p.Info.Type)).ToList();
            var m6Pieces = allPiecesOnBoard.ToList();
            int pieceCount = allPiecesOnBoard.Count;
            var arcTimes = SingletonGameObject<VFXManager>.Instance.CreateArcs(this, new Vector2(Info.Column, Info.Row), allPiecesOnBoard, BoardPieceColor.Green, 0, true, secondRound);
            var dur = arcTimes.Last();
            var explodeDur = dur + Constants.Constants.IdolExplosionDuration;
            GameBoard.GetSlot(Info.Row, Info.Column).LockSlot(explodeDur);

            for (int i = 0; i < pieceCount; i++)
            {
                BoardBaseObject p = allPiecesOnBoard[i];
                if (p == this || p.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(p.Info.Type))
                {
                    m6Pieces.Remove(p);
                    continue;
                }
                GameBoard.GetSlot(p.Info.Row, p.Info.Column).LockSlot(explodeDur);
                if (p.Info.Type.Equals(BoardPieceType.Gem))
                {
                    m6Pieces.Remove(p);
                    var info = new BoardPieceInfo(p.Info);
                    info.Type = BoardPieceType.MatchL;
                    info.IsMovable = true;
                    p = SingletonGameObject<BoardManager>.Instance.ReplacePiece(p, info, false, default(Vector3), arcTimes[i]);
                    m6Pieces.Add(p);
                }

                SingletonGameObject<VFXManager>.Instance.ActivatePieceWithBeamBurst(p, arcTimes[i], true);
            }

            foreach (var p in m6Pieces)
            {
                if (p.IsCaged)
                {
                    p.Matched(false, dur);
                }
                p.Matched(false, dur);
            }

            if (!secondRound)
            {
                _pendingComboType = ComboMatchType.Regular | ComboMatchType.MatchSix;
            }

            return dur;
        }
        #endregion

        #region 3 combo

        // match 5 and match 5
        private float TwoMatchFive()
        {
            // Two match-fives hit every visible piece. The partner is whatever piece now sits at
            // Origin2's cell, and FiveAndFive runs from the combo to it with all pieces passed in.
            // Each target locks for PieceM5x2Explode plus PieceM5x2ExplodeDelay and is matched
            // after PieceM5x2Explode. The partner is the exception and is matched with no delay.
            // Returns 0, so the combo's own removal uses only visualDelay.
            var pieceBase = GameBoard.GetAllVisiblePieces();

            var delayExplodeDur = Constants.Constants.PieceM5x2Explode + Constants.Constants.PieceM5x2ExplodeDelay;
            var m5x2 = GameBoard.GetPiece(Origin2.Row, Origin2.Column);

            SingletonGameObject<VFXManager>.Instance.FiveAndFive(transform.position, m5x2.transform.position, pieceBase);
            foreach (var piece in pieceBase)
            {
                // Reset on each pass, so only the partner gets 0.
                float duration = Constants.Constants.PieceM5x2Explode;

                if (piece == this || piece.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(piece.Info.Type))
                {
                    continue;
                }

                if (piece == m5x2)
                {
                    duration = 0;
                }

                Slot slot = GameBoard.GetSlot(piece.Info.Row, piece.Info.Column);
                slot.LockSlot(delayExplodeDur);
                piece.Matched(false, duration);

            }
            return 0;
        }

        // match 5 and match 6
        private float MatchFiveAndSix(bool secondRound)
        {
            // Every visible target locks for Match5x6Duration and is matched at that time, which
            // is also returned. On a first round it requests a Regular plus MatchSix repeat and
            // sets both origins to one colour drawn from BoardColorCumulativeProb. Since both
            // origins then share that colour, Init's colour rule gives it from either one, so the
            // repeat targets the drawn colour.
            var pieceBase = GameBoard.GetAllVisiblePieces();

            var animDur = Constants.Constants.Match5x6Duration;
            SingletonGameObject<VFXManager>.Instance.FiveAndSix();
            foreach (var piece in pieceBase)
            {
                if (piece == this || piece.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(piece.Info.Type))
                {
                    continue;
                }

                Slot slot = GameBoard.GetSlot(piece.Info.Row, piece.Info.Column);
                slot.LockSlot(animDur);
                piece.Matched(false, animDur);

            }

            if (!secondRound)
            {
                _pendingComboType = ComboMatchType.Regular | ComboMatchType.MatchSix;
                var color = BoardPieceUtilities.SpawnRandomColor(GameBoard.BoardColorCumulativeProb);
                Origin2.Color = Origin1.Color = color;
            }

            return animDur;
        }

        // 6 and 6
        private float TwoMatchSix(bool secondRound)
        {
            // Every visible target locks for the round's animation length and is matched at the
            // round's explosion delay, which is returned. secondRound selects the Anim2 and
            // Explosion2 constants instead of Anim1 and Explosion1.
            var pieceBase = GameBoard.GetAllVisiblePieces();

            var animDur = secondRound ? Constants.Constants.Match6x2Anim2Length : Constants.Constants.Match6x2Anim1Length;
            var explodeDur = secondRound ? Constants.Constants.Match6x2Explosion2Delay : Constants.Constants.Match6x2Explosion1Delay;
            SingletonGameObject<VFXManager>.Instance.SixAndSix(secondRound);
            foreach (var piece in pieceBase)
            {
                if (piece == this || piece.IsDestroyed || !BoardPieceUtilities.ShouldAffectByBonus(piece.Info.Type))
                {
                    continue;
                }

                Slot slot = GameBoard.GetSlot(piece.Info.Row, piece.Info.Column);
                slot.LockSlot(animDur);
                piece.Matched(false, explodeDur);

            }

            // The first round requests a plain MatchSix repeat, so the queued piece's ComboType
            // leads Matched back to this method.
            if (!secondRound)
            {
                _pendingComboType = ComboMatchType.MatchSix;
            }

            return explodeDur;
        }
        #endregion
    }
}
