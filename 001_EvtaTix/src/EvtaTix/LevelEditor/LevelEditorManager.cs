/*
 * Holds the editing state for the level editor scene as a persistent singleton and turns the
 * editor's menu choices into piece descriptions. Awake must run first: it builds the content
 * managers, loads the UI and prebundled characters, and gives every option a starting value.
 * SpawnablePiecefromOptions reads FirstLevelMode, SecondLevelMode and ThirdLevelMode as a
 * three-step selection. For dual-colour pieces it hands the third step to ParseDualColor, which
 * maps 'X|Y' letter pairs to colours.
 */
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Match;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    /// <inheritdoc />
    /// <summary>
    /// A manager that controls the flow of the RandomLevelEditor scene.
    /// </summary>
    public class LevelEditorManager : PersistentSingletonGameObject<LevelEditorManager>
    {
        /// <summary>
        /// Awake shows this in the version label with a trailing p, giving 'Version: 1.2.4p'.
        /// </summary>
        public static string EditorVersion = "1.2.4";
        /// <summary>
        /// This is static, so it can be read without the instance; Awake sets it to true and
        /// nothing in this class clears it.
        /// </summary>
        public static bool IsEditMode;
        
        public ContentManager ContentManager { get; private set; }
        public CharacterContentManager CharacterContentManager { get; private set; }
        public FTUEContentManager FTUEContentManager { get; private set; }
        public FTUESharedContentManager FTUESharedContentManager { get; private set; }

        #region EditingFields

        public int CurrentBoardIdx { get; set; }
        public int CurrentRegionId { get; set; }
        public string FirstLevelMode { get; set; }
        public string SecondLevelMode { get; set; }
        public string ThirdLevelMode { get; set; }

        /// <summary>
        /// These are kept as strings, and nothing in this class parses them.
        /// </summary>
        public string HiddenObjWidth { get; set; }
        public string HiddenObjHeight { get; set; }

        public int JellyLayer { get; set; }

        public Side FilmSide { get; set; }
        public int FilmLength { get; set; }

        public Side BinocularSide { get; set; }
        public BoardPieceColor BinocularColor { get; set; }

        public LevelObjective CurrentObjectives { get; set; }
        public float[] ColorWeights { get; set; }
        public List<KeyValuePair<BoardPieceInfo, float>> SpawnTable { get; set; }
        public List<BoosterType> AppliedPreLevelBooster { get; set; }
        public BoardPieceColor[] TriColorSelected { get; set; }
        public bool PassivePowerUpEnabled { get; set; }

        /// <summary>
        /// Which loss prevention variations the level is edited with (LevelVariationDisplay lists them).
        /// </summary>
        public bool LossPrevention1 { get; set; }
        public bool LossPrevention2 { get; set; }

        /// <summary>
        /// Awake writes to this label, so the scene must assign it or Awake fails with a null
        /// reference.
        /// </summary>
        [SerializeField]
        private Text _versionText;
        
        #endregion

        public override void Awake()
        {
            // Runs the singleton base setup before any state here is built.
            base.Awake();
            IsEditMode = true;
            
            ContentManager = new ContentManager();
            CharacterContentManager = new CharacterContentManager();
            FTUEContentManager = new FTUEContentManager();
            FTUESharedContentManager = new FTUESharedContentManager();
            // Load all ui items
            UIManager.Instance.Init();
            // global:: is needed because inside this class the bare name would bind to the
            // CharacterContentManager property, not to the type with its static Instance.
            global::CharacterContentManager.Instance.LoadPrebundledCharacterElements(null);
            CurrentBoardIdx = 0;

            CurrentObjectives = new LevelObjective();
            
            // There are six entries, each 1.0, so no index starts weighted above another.
            ColorWeights = new float[6];
            for (var i = 0; i < 6; i++)
            {
                ColorWeights[i] = 1.0F;
            }

            SpawnTable = new List<KeyValuePair<BoardPieceInfo, float>>();
            AppliedPreLevelBooster = new List<BoosterType>();
            _versionText.text = "Version: " + EditorVersion + "p";

            FilmSide = Side.Left;
            FilmLength = 1;

            BinocularSide = Side.Random;
            BinocularColor = BoardPieceColor.RandomColor;

            TriColorSelected = new[] { BoardPieceColor.Red, BoardPieceColor.Red, BoardPieceColor.Red };

            PassivePowerUpEnabled = false;
        }

        public BoardPieceInfo SpawnablePiecefromOptions()
        {
            BoardPieceInfo retVal = null;
            // Modes are compared as exact, case-sensitive strings, and any combination not listed
            // leaves retVal null.
            if (FirstLevelMode == "Piece")
            {
                if (SecondLevelMode == "MatchFive" || SecondLevelMode == "MatchSix")
                {
                    // Enum.Parse takes the mode text as an enum member name and throws if no
                    // member has that name.
                    var type = (BoardPieceType)System.Enum.Parse(typeof(BoardPieceType), SecondLevelMode);
                    // Five and six matches are built with Rainbow, so they need no third choice.
                    retVal = new BoardPieceInfo(0, 0, 1, type, BoardPieceColor.Rainbow);
                }
                else if (SecondLevelMode == "Gem" || SecondLevelMode == "VMatchFour" ||
                         SecondLevelMode == "HMatchFour" || SecondLevelMode == "MatchL" || SecondLevelMode == "MatchT")
                {
                    // These types need a colour name from ThirdLevelMode; without one, nothing is
                    // built.
                    if (!string.IsNullOrEmpty(ThirdLevelMode))
                    {
                        var type = (BoardPieceType)System.Enum.Parse(typeof(BoardPieceType), SecondLevelMode);
                        var color = (BoardPieceColor)System.Enum.Parse(typeof(BoardPieceColor), ThirdLevelMode);
                        retVal = new BoardPieceInfo(0, 0, 1, type, color);
                    }
                }
            }
            else if (FirstLevelMode == "Blocker")
            {
                if (SecondLevelMode == "Collectible")
                {
                    var type = BoardPieceType.Collectible;
                    retVal = new BoardPieceInfo(0, 0, 1, type, BoardPieceColor.NoColor, false);
                }
                else if (SecondLevelMode == "MLayeredMovable" && !string.IsNullOrEmpty(ThirdLevelMode))
                {
                    // ThirdLevelMode is parsed as an integer for the slot the other branches fill
                    // with 1, and non-numeric text makes int.Parse throw a FormatException.
                    retVal = new BoardPieceInfo(0, 0, int.Parse(ThirdLevelMode), BoardPieceType.MultiLayeredBlocker, BoardPieceColor.NoColor, false);
                }
                else if (SecondLevelMode == "ColorChangingBlocker" && !string.IsNullOrEmpty(ThirdLevelMode))
                {
                    var color = (BoardPieceColor)System.Enum.Parse(typeof(BoardPieceColor), ThirdLevelMode);
                    retVal = new BoardPieceInfo(0, 0, 1, BoardPieceType.ColorChangingBlocker, color);
                }
            }
            else if (FirstLevelMode == "Blocker2")
            {
                if (SecondLevelMode == "DualColorMovable" && !string.IsNullOrEmpty(ThirdLevelMode))
                {
                    // These starting values are always replaced, because ParseDualColor assigns
                    // both out parameters on every path.
                    BoardPieceColor firstColor = BoardPieceColor.RandomColor;
                    BoardPieceColor secondColor = BoardPieceColor.RandomColor;
                    ParseDualColor(ThirdLevelMode, out firstColor, out secondColor);

                    retVal = new BoardPieceInfo(0, 0, 1, BoardPieceType.DualColorMovable, firstColor, false, true, null, secondColor);
                }
                else if (SecondLevelMode == "Binoculars")
                {
                    var side = BinocularSide;
                    // Binoculars take their side and colour from BinocularSide and BinocularColor
                    // rather than ThirdLevelMode, so no third choice is required.
                    retVal = new BoardPieceInfo(0, 0, 1, BoardPieceType.Binoculars, BinocularColor, true, true, null, BoardPieceColor.RandomColor, side);
                }
            }

            return retVal;
        }

        public void ParseDualColor(string option, out BoardPieceColor firstColor, out BoardPieceColor secondColor)
        {
            if (option == "Random")
            {
                firstColor = BoardPieceColor.RandomColor;
                secondColor = BoardPieceColor.RandomColor;
                return;
            }

            // 'R|G' splits into two parts and gives Red and Green. 'R|G|B' or 'R' gives a
            // different count, which is logged and falls back to random for both colours.
            var colors = option.Split('|');
            if (colors.Length != 2)
            {
                Debug.LogError("Wrong dual color option selected " + option);
                firstColor = BoardPieceColor.RandomColor;
                secondColor = BoardPieceColor.RandomColor;
                return;
            }
            // Trimming lets 'R | G' parse the same as 'R|G'.
            firstColor = ParseColorAbbreviation(colors[0].Trim());
            secondColor = ParseColorAbbreviation(colors[1].Trim());
        }

        private BoardPieceColor ParseColorAbbreviation(string colorA)
        {
            // Matching is exact and case-sensitive, so 'r' or any letter not listed returns
            // RandomColor.
            switch (colorA)
            {
                case "R":
                    return  BoardPieceColor.Red;
                case "G":
                    return  BoardPieceColor.Green;
                case "Y":
                    return  BoardPieceColor.Yellow;
                case "O":
                    return  BoardPieceColor.Orange;
                case "B":
                    return  BoardPieceColor.Blue;
                case "P":
                    return  BoardPieceColor.Purple;
            }
            return BoardPieceColor.RandomColor;
        }
    }
}
