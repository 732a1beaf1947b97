/*
 * Turns match, special-piece, booster, move and endgame actions into points, mostly as a map from
 * each scoring board object to its points. Values come from the PointsData on the GameManager.
 * Without a GameManager the methods fall back to a flat 10, null or 0. Chains of special pieces
 * are scored by AddMatchScoreRecursively, which shares a set of already counted pieces so gems are
 * not counted twice within one walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PointsData;
using EvtaTix.Match.Core;
using UnityEngine;


//This class holds the logic for whenever a point is earned during a match3 session
public static class ScoreCalcs
{
    /// <summary>
    /// These piece types never count toward gem totals in match, booster and special-piece scoring.
    /// The Match5 formula ignores this set and counts only Gem pieces.
    /// </summary>
    private static HashSet<BoardPieceType> _piecesToIgnore = new HashSet<BoardPieceType>
    {
        BoardPieceType.Collectible
    };

    /// <summary>
    /// The value is looked up on every access, so the GameManager must exist. Most methods check
    /// Exists first; GetGemScore does not.
    /// </summary>
    private static PointsData.PointsData PointsData => SingletonGameObject<GameManager>.Instance.GameVariables.PointsData;

    /// <summary>
    /// Holds the points from the latest ApplyMovesScore call; only that method sets it.
    /// </summary>
    public static int CachedScore { get; private set; }

    #region Moves

    public static void ApplyMovesScore(BoardBaseObject piece)
    {
        if (!SingletonGameObject<GameManager>.Exists) return;

        // The per-move value is rounded up (2.5 gives 3), added to the current session score, and
        // shown at the piece in its color.
        CachedScore = Mathf.CeilToInt(SingletonGameObject<GameManager>.Instance.GameVariables.PointsData.PointsPerMoveRemaining);
        SingletonGameObject<BoardManager>.Instance.CurrentSession.Score += CachedScore;

        SingletonGameObject<BoardManager>.Instance.ShowScoreEffect(CachedScore, piece.Info.Color,
            piece.transform.position);
    }

    #endregion


    #region Match 3

    //Used when we move a piece by swiping and it results in a match
    public static Dictionary<BoardBaseObject, int> CalculateScoreFromScoreEvent(ScoreEvent evt)
    {
        if (!SingletonGameObject<GameManager>.Exists)
        {
            // The fallback without a GameManager is a flat 10 for the match origin.
            return new Dictionary<BoardBaseObject, int>{{ evt.MatchInfo.Origin, 10 }};
        }

        Dictionary<BoardBaseObject, int> dic = new Dictionary<BoardBaseObject, int>();
        MatchInfo matchInfo = evt.MatchInfo;
        ComboMatchType comboType = evt.ComboMatchType;

        // A special origin is scored through its whole chain of triggered specials. A plain match
        // gives the origin points for its matched pieces.
        if (matchInfo.IsOriginSpecialPiece)
            AddSpecialPieceScore(dic, matchInfo);
        else
            AddNormalMatchScore(dic, matchInfo);


        return dic;
    }

    //Used when a piece is activated during the endgame sequence
    public static Dictionary<BoardBaseObject, int> CalculateGameEndScore(List<BonusPiece> pieces)
    {
        // Each bonus piece is upcast so the list-based scorer can take it.
        var list = pieces.ConvertAll(x => (BoardBaseObject)x);
        return CalculatePostTransformationOrGameEndScore(list);
    }

    //Used when we CREATE a special piece by making a match
    public static Dictionary<BoardBaseObject, int> CalculatePostTransformationOrGameEndScore(List<BoardBaseObject> pieces)
    {
        // pieces[0] is read before the GameManager check, so an empty list throws. The 10-point
        // entry is only the fallback and is cleared otherwise.
        Dictionary<BoardBaseObject, int> dic = new Dictionary<BoardBaseObject, int> { { pieces[0], 10 } };
        if (!SingletonGameObject<GameManager>.Exists)
        {
            return dic;
        }
        dic.Clear();
        // One checked set is shared across all pieces, so a gem reached by two pieces counts only
        // for the first. A piece already scored is skipped.
        HashSet<BoardBaseObject> checkedObjects = new HashSet<BoardBaseObject>();
        foreach (var piece in pieces)
        {
            // A piece that is not a BonusPiece becomes null and adds nothing, because the
            // recursion returns at once for a null piece with no list.
            AddSpecialPieceScore(dic, piece as BonusPiece, ref checkedObjects);
        }

        return dic;
    }

    private static void AddSpecialPieceScore(Dictionary<BoardBaseObject, int> dic, MatchInfo matchInfo)
    {
        BoardBaseObject origin = matchInfo.Origin;
        List<BonusPiece> list = GetAllSpecialPieces(origin);
        HashSet<BoardBaseObject> checkedObjects = new HashSet<BoardBaseObject>();
        // Starts a fresh walk from the origin, so nothing is excluded at the top level.
        AddMatchScoreRecursively(origin as BonusPiece, dic, checkedObjects);
    }

    private static void AddSpecialPieceScore(Dictionary<BoardBaseObject, int> dic, BonusPiece piece,  ref HashSet<BoardBaseObject> checkedObjects)
    {
        AddMatchScoreRecursively(piece, dic, checkedObjects);
    }

    private static void AddNormalMatchScore(Dictionary<BoardBaseObject, int> dic, MatchInfo matchInfo)
    {
        if(SingletonGameObject<GameManager>.Exists)
        {
            // Each matched piece that has Info and is not a collectible counts. For example, 4
            // such pieces at a gem value of 20 give the origin 80.
            int gemsClearedThisFrame = matchInfo.AllMatchedPieces.Count(x => x.Info != null && !_piecesToIgnore.Contains(x.Info.Type));
            PointsData.BonusPieceActivatedData comboData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);
            var total = comboData.PointValue * gemsClearedThisFrame;
            dic.Add(matchInfo.Origin, Mathf.CeilToInt(total));
        }
    }

    #endregion

    #region Boosters

    /// <summary>
    /// Booster points are the base value plus counted gems times the gem value times the booster's
    /// multiplier. For example, base 50, 6 gems, gem 20 and multiplier 1.5 give 50 + 180 = 230.
    /// Specials among the affected pieces are then scored as well. Returns null without a
    /// GameManager.
    /// </summary>
    public static Dictionary<BoardBaseObject, int> CalculateMultiBreakerBoosterScore(BoosterObject booster, List<BoardBaseObject> affectedPieces)
    {
        if(SingletonGameObject<GameManager>.Exists)
        {
            //calculate score
            Dictionary<BoardBaseObject, int> dic = new Dictionary<BoardBaseObject, int>();

            BoosterType boosterType = booster.BoosterType;
            PointsData.BoosterUsedData pointsData = PointsData.GetBoosterUsedData(boosterType);

            HashSet<BoardBaseObject> setCheckedAlready = new HashSet<BoardBaseObject>();

            //We need to get the amount of points we should add for each gem value
            PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);
            //We also need to get all of the gems that will be cleared + the special pieces clearing the gems
            int amountOfGems = 0;
            var pieces = affectedPieces.ToHashset();
            foreach (var piece in pieces)
            {
                // Neither the booster itself nor collectibles count as gems.
                if (piece.Info != null && !_piecesToIgnore.Contains(piece.Info.Type) && piece != booster)
                {
                    amountOfGems++;
                }
            }
            
            float totalPoints = (pointsData.PointValue) + (amountOfGems * gemData.PointValue * (pointsData.GemClearMultiplier));//Apply data
            dic.Add(booster, Mathf.CeilToInt(totalPoints));

            // With no piece given, only the specials in the affected list are scored here.
            AddMatchScoreRecursively(null, dic, setCheckedAlready, affectedPieces);

            return dic;
        }

        return null;
    }

    public static int CalculateSwapScore()
    {
        if (SingletonGameObject<GameManager>.Exists)
        {
            // A free swap scores only the booster's base value, rounded up.
            PointsData.BoosterUsedData pointsData = PointsData.GetBoosterUsedData(BoosterType.FREE_SWAP);
            return Mathf.CeilToInt(pointsData.PointValue);
        }
        return 0;
    }

    public static int CalculateSingleBreakerScore()
    {
        if (SingletonGameObject<GameManager>.Exists)
        {
            PointsData.BoosterUsedData pointsData = PointsData.GetBoosterUsedData(BoosterType.SINGLE_BREAKER);
            PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);

            // Exactly one gem value is added to the base, so base 30 plus gem 20 gives 50.
            float totalPoints = pointsData.PointValue + gemData.PointValue;

            return Mathf.CeilToInt(totalPoints);
        }

        return 0;
    }

    #endregion

    #region Special Pieces

    /// <summary>
    /// The origin must be a BonusPiece, since GetAffectedPieces reads its Info.
    /// </summary>
    private static List<BonusPiece> GetAllSpecialPieces(BoardBaseObject origin)
    {
        List<BonusPiece> list = new List<BonusPiece>();

        var allAffectedPieces = GetAffectedPieces(origin as BonusPiece);

        foreach (var piece in allAffectedPieces)
        {
            if (BoardBaseObject.IsSpecialPiece(piece.Info.Type))
            {
                list.Add(piece as BonusPiece);
            }
        }

        return list;
    }

    /// <summary>
    /// Applies the same special-type filter to a list already at hand; every entry needs non-null
    /// Info.
    /// </summary>
    private static List<BonusPiece> GetAllSpecialPieces(List<BoardBaseObject> allAffectedPieces)
    {
        List<BonusPiece> list = new List<BonusPiece>();

        foreach (var piece in allAffectedPieces)
        {
            if (BoardBaseObject.IsSpecialPiece(piece.Info.Type))
            {
                list.Add(piece as BonusPiece);
            }
        }

        return list;
    }

    /// <summary>
    /// Only the affected pieces are returned; the slot and gift lists filled by GetAffected are
    /// dropped.
    /// </summary>
    public static List<BoardBaseObject> GetAffectedPieces(BonusPiece piece)
    {
        List<BoardBaseObject> allAffectedPieces = new List<BoardBaseObject>();
        List<Slot> allAffectedSlots = new List<Slot>();
        List<BoardBaseObject> gifts = new List<BoardBaseObject>();
        //Get affected Pieces
        BonusPiece.GetAffected(piece.Info, piece.GameBoard, allAffectedPieces, allAffectedSlots,
            gifts, true);

        return allAffectedPieces;
    }

    /// <summary>
    /// A special's points are its base value plus counted pieces times the gem value times its
    /// multiplier.
    /// </summary>
    private static int CalculateScoreForSpecialPiece(BonusPiece piece, List<BoardBaseObject> pieces, BoardBaseObject pieceThatTriggered = null)
    {
        if (SingletonGameObject<GameManager>.Exists)
        {
            // MatchFive scores 0 on this path; CalculateScoreForMatch5 holds its formula.
            if (piece.Info.Type == BoardPieceType.MatchFive)
                return 0;
            PointsData.BonusPieceActivatedData comboData = PointsData.GetBonusPieceActivatedData(piece.Info.Type);
            PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);
            int gemAmount = 0;
            foreach (var p in pieces)
            {
                // A piece counts if it has Info, is not a collectible, and is neither the special
                // itself nor the piece that triggered it; other specials count too. For example,
                // base 40, 7 counted, gem 20 and multiplier 1 give 40 + 140 = 180.
                bool skip = piece == p; //Special pieces shouldn't be counted if they are the origin piece
                if (p.Info != null && !_piecesToIgnore.Contains(p.Info.Type) && !skip && pieceThatTriggered != p)
                {
                    gemAmount++;
                }
            }
            float total = (comboData.PointValue) + (gemData.PointValue * gemAmount * (comboData.GemClearMultiplier));//Apply data
            return Mathf.CeilToInt(total);
        }

        return 0;
    }

    /// <summary>
    /// wasTriggeredThroughDoubleTap - if it wasn't then we need to add a +1 to the amount of gems there were. Otherwise it will be 1 less
    /// </summary>
    /// <param name="wasTriggeredThroughDoubleTap">whether the special was triggered through double tap or not</param>
    /// <param name="pieces"></param>
    /// <param name="pieceThatTriggered"></param>
    /// <returns></returns>
    public static int CalculateScoreForMatch5(bool wasTriggeredThroughDoubleTap, List<BoardBaseObject> pieces, BoardBaseObject pieceThatTriggered = null)
    {
        if (SingletonGameObject<GameManager>.Exists)
        {
            PointsData.BonusPieceActivatedData comboData = PointsData.GetBonusPieceActivatedData(BoardPieceType.MatchFive);
            PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);

            // Only Gem pieces count, plus one when the special was not double tapped. For example,
            // 5 gems, base 100, gem 20 and multiplier 2 give 100 + 20 times 6 times 2 = 340.
            int gemAmount = pieces.Count(x => x.Info.Type == BoardPieceType.Gem);
            if(!wasTriggeredThroughDoubleTap)
                gemAmount++;
            float total = (comboData.PointValue) + (gemData.PointValue * gemAmount * (comboData.GemClearMultiplier));//Apply data
            return Mathf.CeilToInt(total);
        }

        return 0;
    }

    /// <summary>
    /// A depth-first walk over a chain of specials. It scores the piece against what it affects,
    /// minus pieces already counted, and marks those pieces as counted. It then recurses into each
    /// special among them, passing this piece as the trigger. A piece already in dic is never
    /// rescored, which ends chains that loop back.
    /// </summary>
    private static void AddMatchScoreRecursively(BoardBaseObject piece, Dictionary<BoardBaseObject, int> dic, HashSet<BoardBaseObject> piecesAlreadyChecked, List<BoardBaseObject> affectedPieces = null, BoardBaseObject pieceThatTriggerred = null)
    {
        // Returns when there is nothing to score: no piece and no list, or the piece already has
        // an entry in dic.
        if ((piece == null && affectedPieces == null) || (piece != null && dic.ContainsKey(piece))) return;

        // A given list is used as is, so the removals below change the caller's list in place.
        var otherPieces = affectedPieces ?? GetAffectedPieces(piece as BonusPiece);

        // Pieces counted by earlier specials in this walk are dropped so their gems are not scored
        // twice.
        otherPieces.RemoveAll(x => piecesAlreadyChecked.Contains(x));


        //Then we check if we haven't added the score for this piece already
        if (piece != null && !dic.ContainsKey(piece))
        {
            // The piece is not counted among its own gems.
            otherPieces.Remove(piece);
            dic.Add(piece, CalculateScoreForSpecialPiece(piece as BonusPiece, otherPieces, pieceThatTriggerred));
        }

        foreach (var obj in otherPieces)
        {
            // Pieces are marked before recursing, so nested specials do not recount their
            // siblings' gems.
            piecesAlreadyChecked.Add(obj);
        }

        foreach (BoardBaseObject p in otherPieces)
        {
            if (p.Info != null && BoardBaseObject.IsSpecialPiece(p.Info.Type) && p != piece)
            {
                // Passing the piece as the trigger keeps a child from counting its parent, which
                // is not in the checked set when it is the top of the walk.
                AddMatchScoreRecursively(p as BonusPiece, dic, piecesAlreadyChecked, null, piece);
            }
        }
    }

    /// <summary>
    /// The combo's score is the base value for its combo type plus its Gem pieces times the gem
    /// value times the combo multiplier. Each special among its affected pieces is then scored
    /// through the recursion. Returns null without a GameManager.
    /// </summary>
    public static Dictionary<BoardBaseObject, int> CalculateComboPieceScore(BonusComboPiece piece, List<BoardBaseObject> affectedItems = null)
    {
        if(SingletonGameObject<GameManager>.Exists)
        {
            List<BoardBaseObject> affectedPieces = piece.AffectedPieces;
            // The list from AffectedPieces loses the combo's own pieces before counting.
            affectedPieces.RemoveAll(x => piece.ComboPieces.Contains(x));

            Dictionary<BoardBaseObject, int> dic = new Dictionary<BoardBaseObject, int>();

            PointsData.ComboPointsData comboData = PointsData.GetComboPointData(piece.ComboType);

            // This set starts empty, so each nested special counts its own affected gems even when
            // the combo counted them too.
            HashSet<BoardBaseObject> setCheckedAlready = new HashSet<BoardBaseObject>();
            
            PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);
            int amountOfGems = affectedPieces.Count(x => x.Info != null && x != piece && x.Info.Type == BoardPieceType.Gem);
            
            if (affectedItems != null)
            {
                // Extra items already among the affected pieces are removed from the caller's list
                // so they are not counted twice.
                affectedItems.RemoveAll(x => affectedPieces.Contains(x));
                int gemAmount = affectedItems.Count(x => x.Info != null && x != piece && x.Info.Type == BoardPieceType.Gem);
                amountOfGems += gemAmount;
            }

            // For example, 5 affected gems plus 2 extra ones with base 200, gem 20 and multiplier
            // 1 give 200 + 140 = 340.
            float totalPoints = (comboData.PointValue) + (amountOfGems * gemData.PointValue * (comboData.GemClearMultiplier));//Apply data
            dic.Add(piece, Mathf.CeilToInt(totalPoints));
            foreach (BoardBaseObject p in affectedPieces)
            {
                if (p.Info != null && BoardBaseObject.IsSpecialPiece(p.Info.Type) && p != piece)
                {
                    // A special that already has an entry in dic from an earlier sibling's walk is
                    // skipped.
                    AddMatchScoreRecursively(p as BonusPiece, dic, setCheckedAlready);
                }
            }

            return dic;
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Returns the configured gem value, unrounded; a GameManager must exist.
    /// </summary>
    public static float GetGemScore()
    {
        PointsData.BonusPieceActivatedData gemData = PointsData.GetBonusPieceActivatedData(BoardPieceType.Gem);
        return gemData.PointValue;
    }
}
