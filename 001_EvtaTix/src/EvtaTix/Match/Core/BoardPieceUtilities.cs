using System.Collections.Generic;
using System.Linq;
using EvtaTix.Constants;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Provide utility functions related to board piece attributes.
    /// </summary>
    public static class BoardPieceUtilities
    {
        /// <summary>
        /// Only membership matters here; IsRegularPieceID tests whether an ID is in this list.
        /// </summary>
        private static string[] _regularPieceID = new string[]
        {
            "RED_PIECE",
            "YELLOW_PIECE",
            "GREEN_PIECE",
            "BLUE_PIECE",
            "ORANGE_PIECE",
            "PURPLE_PIECE"
        };

        /// <summary>
        /// GetColorByOrder hands these out from the start, so Blue is used only when all six are
        /// requested.
        /// </summary>
        private static BoardPieceColor[] _colorPriorityList = new BoardPieceColor[]
        {
            BoardPieceColor.Red,
            BoardPieceColor.Yellow,
            BoardPieceColor.Green,
            BoardPieceColor.Orange,
            BoardPieceColor.Purple,
            BoardPieceColor.Blue
        };

        /// <summary>
        /// Get rainbow board piece's ID according to its type.
        /// </summary>
        /// <returns>ID of the rainbow board piece. Null if the type is not for rainbow piece.</returns>
        public static string GetRainbowPieceID(BoardPieceType type)
        {
            if (type == BoardPieceType.MatchFive)
                return "MATCH_FIVE_PIECE";
            else if (type == BoardPieceType.MatchSix)
                return "MATCH_SIX_PIECE";
            else
                return null;
        }
        
        /// <summary>
        /// Relies on enum order: a type declared later outranks earlier ones.
        /// </summary>
        public static bool IsBonusHigherPriority(BoardPieceType type1, BoardPieceType type2)
        {
            return type1 > type2;
        }
        
        public static bool IsBonusPiece(BoardPieceType type)
        {
            bool isBonusPiece = true;
            // Bonus types are those after Gem up to and including MatchSix in enum order; a value
            // inserted in that range becomes a bonus piece.
            if (type <= BoardPieceType.Gem || type > BoardPieceType.MatchSix)
            {
                isBonusPiece = false;
            }
            return isBonusPiece;
        }

        /// <summary>
        /// Returns true if the type involved in match.
        /// </summary>
        public static bool IsShufflable(BoardPieceType type)
        {
            // Gems and bonus pieces only, the same set GetRegularAndBonusTypes returns.
            if (type.Equals(BoardPieceType.Gem) || IsBonusPiece(type))
                return true;
            return false;
        }

        /// <summary>
        /// Return all the types of regular and bonus pieces
        /// </summary>
        public static List<BoardPieceType> GetRegularAndBonusTypes()
        {
            List<BoardPieceType> validTypes = new List<BoardPieceType>();
            // Enum.GetValues returns values in numeric order, so the result follows enum order.
            System.Array types = System.Enum.GetValues(typeof(BoardPieceType));
            
            foreach (BoardPieceType type in types)
            {
                if (type == BoardPieceType.Gem || IsBonusPiece(type))
                {
                    validTypes.Add(type);
                }
            }
            
            return validTypes;
        }

        /// <summary>
        /// Returns true if this piece type should be affected by bonus piece swap
        /// </summary>
        public static bool ShouldAffectByBonus(BoardPieceType type)
        {
            // BonusCombo and Goggle are the only types exempt.
            if (type == BoardPieceType.BonusCombo ||
                type == BoardPieceType.Goggle)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if this piece type should be affected by Immovable color breaker
        /// </summary>
        public static bool IsAffectByColorBreaker(BoardPieceType type)
        {
            if (type == BoardPieceType.ColorChangingBlocker ||
                type == BoardPieceType.ColorImmovable ||
                type == BoardPieceType.DualColorMovable ||
                type == BoardPieceType.Binoculars ||
                type == BoardPieceType.Balloon)
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Check pieces affected by adjcent match
		/// </summary>
		public static bool IsAffectedByAdjcentMatch(BoardPieceType type)
		{
			// Built on every call; membership is a linear search.
			BoardPieceType[] adjcentTypes = new BoardPieceType[]
			{
                BoardPieceType.MultiLayeredBlocker,
                BoardPieceType.ColorWheel,
                BoardPieceType.ObjectCreator,
                BoardPieceType.ColorImmovable,
                BoardPieceType.TwoByTwoImmovable,
                BoardPieceType.DualColorMovable,
                BoardPieceType.LighthouseBlocker,
                BoardPieceType.FilmCanisterBlocker,
                BoardPieceType.Balloon,
                BoardPieceType.Goggle
			};

			if (adjcentTypes.Contains(type))
				return true;

			return false;
		}

  		/// <summary>
		///  Check pieces affected by adjcent color match
		/// </summary>
		public static bool IsAffectedByColorAdjcentMatch(BoardPieceType type)
		{
			BoardPieceType[] adjcentTypes = new BoardPieceType[]
			{
                BoardPieceType.ColorWheel,
                BoardPieceType.ColorImmovable,
                BoardPieceType.DualColorMovable,
                BoardPieceType.Balloon,
                BoardPieceType.Goggle
			};

			if (adjcentTypes.Contains(type))
				return true;

			return false;
		}

	    /// <summary>
	    /// colorProb must hold ascending cumulative bounds for TotalColor colours; the first bound
	    /// above r wins. With {0.5, 1.0} and r 0.7, c is 1 and the colour value is 2.
	    /// </summary>
	    public static BoardPieceColor SpawnRandomColor(float[] colorProb)
        {
		    int c = 0;
		    float r = SingletonGameObject<RandomNumberManager>.Instance.GenerateFloat(true);
		    // If r is not below any bound, c ends at TotalColor and the result is TotalColor + 1.
		    for (; c < Constants.Constants.TotalColor; ++c) {
			    if (r < colorProb[c]) {
				    break;
			    }
		    }
		    // Index plus one, so colour value 0 is never produced.
		    return (BoardPieceColor)(c+1);
	    }

	    public static BoardPieceColor SpawnRandomColor()
	    {
		    float v = 0;
		    float[] colorProb = new float[Constants.Constants.TotalColor];
		    for (int c = 0; c < Constants.Constants.TotalColor; ++c) {
			    // Equal shares: with six colours the bounds are about 0.167, 0.333, 0.5, 0.667,
			    // 0.833 and 1.0.
			    v += 1.0f / Constants.Constants.TotalColor;
			    colorProb[c] = v;
		    }
		    return SpawnRandomColor(colorProb);
	    }

        /// <summary>
        /// Returns true if the color is one a regular piece may have
        /// </summary>
        public static bool IsRegularColor(BoardPieceColor color)
        {
            // A range check on enum values from Blue to Purple, so it depends on how
            // BoardPieceColor is ordered.
            if (color >= MinMatchableColor() && color <= MaxMatchableColor())
                return true;
            return false;
        }

        /// <summary>
        /// Check the id of the parameter
        /// </summary>
        public static bool IsRegularPieceID(string ID)
        {
            if (_regularPieceID.Contains(ID))
                return true;
            return false;
        }

        /// <summary>
        /// Return the minimum color that a regular piece may have
        /// </summary>
        public static BoardPieceColor MinMatchableColor()
        {
            return BoardPieceColor.Blue;
        }

        /// <summary>
        /// Return the maximum color that a regular piece may have
        /// </summary>
        public static BoardPieceColor MaxMatchableColor()
        {
            return BoardPieceColor.Purple;
        }

        /// <summary>
        /// A count above six throws IndexOutOfRangeException; zero or less returns an empty list. A
        /// count of 3 gives Red, Yellow, Green.
        /// </summary>
        public static List<BoardPieceColor> GetColorByOrder(int count)
        {
            List<BoardPieceColor> colors = new List<BoardPieceColor>();
            for (int i = 0; i < count; i++)
            {
                colors.Add(_colorPriorityList[i]);
            }
            return colors;
        }

/// <summary>
/// Return if the powerbar should be charged when this piece matched.
/// </summary>
        public static bool ShouldChargePowerBar(BoardPieceType type)
        {
            // Matching these types never charges the power bar.
            BoardPieceType[] ignorePowerBarCheckTypes = new BoardPieceType[]
            {
                BoardPieceType.Collectible,
                BoardPieceType.HiddenObject,
                BoardPieceType.MLayeredBehindBoardBlocker,
                BoardPieceType.MLayeredBehindBoardBaseBlocker,
                BoardPieceType.Cage
            };

            if (ignorePowerBarCheckTypes.Contains(type))
                return false;

            return true;
        }
    }
}
