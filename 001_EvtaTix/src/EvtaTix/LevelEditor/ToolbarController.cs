/*
 * Builds a row of grouped ToggleButtons from a string array, reports which one is on, and can show
 * three optional input panels. Update polls the selection each frame. Whenever the selected text
 * changes, including to null after the buttons are destroyed, it raises a
 * ToolbarOptionChangedEvent carrying this toolbar. The widgets toolbar calls DestroyAllOptions
 * before each Init, because Init only starts a new tracking list and leaves earlier buttons in
 * place. ToolbarOptions holds the fixed option lists, and their strings are compared literally to
 * choose the next toolbar's contents.
 */
namespace EvtaTix.LevelEditor
{
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.UI;

    public class ToolbarController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _toggleBtn;

        [SerializeField]
        private ToggleGroup _group;

        [SerializeField]
        private GameObject _inputFields;

        [SerializeField]
        private GameObject _colorAndDirectionInput;

        [SerializeField]
        private GameObject _triColorInput;

        private List<ToggleButton> _alltoggles;

        /// <summary>
        /// The last selection seen by Update, so it lags the toggles by up to one frame; change
        /// events are judged against it.
        /// </summary>
        public string SelectedOption { get; private set; }

        /// <summary>
        /// startIndex skips leading options, while colors and sprites stay aligned to the full
        /// options array.
        /// </summary>
        public void Init(string[] options, int startIndex = 0, Color[] colors = null, Sprite[] sprites = null)
        {
            var i = 0;
            this._alltoggles = new List<ToggleButton>();

            foreach (string option in options)
            {
                // i is compared before it is incremented, so after this line i - 1 is the current
                // option's index. With startIndex 1, index 0 is skipped and the option at index 1
                // is built and reads colors[1] and sprites[1].
                if (i++ < startIndex)
                {
                    continue;
                }

                var btnObj = Instantiate(this._toggleBtn).GetComponent<ToggleButton>();
                btnObj.SetGroup(this._group);
                btnObj.SetText(option);
                // The object name equals the option text, which is the name the widgets toolbar's
                // SetSelections looks up with FindChild.
                btnObj.name = option;

                if (colors != null)
                {
                    btnObj.SetInitialColor(colors[i - 1]);
                }

                if (sprites != null)
                {
                    btnObj.SetImage(sprites[i - 1]);
                }

                btnObj.transform.SetParent(this.transform);

                this._alltoggles.Add(btnObj);
            }
        }

        /// <summary>
        /// Returns the text of the first button found on, or null when none is on or no buttons
        /// exist.
        /// </summary>
        public string GetSelectedOptions()
        {
            if (this._alltoggles == null)
            {
                return null;
            }

            foreach (var item in this._alltoggles)
            {
                if (item.IsOn)
                {
                    return item.Option;
                }
            }

            return null;
        }

        public void DestroyAllOptions()
        {
            if (this._alltoggles != null)
            {
                foreach (ToggleButton item in this._alltoggles)
                {
                    Destroy(item.gameObject);
                }

                // With the list null, GetSelectedOptions returns null, so the next Update reports
                // a change to null if a button had been selected.
                this._alltoggles = null;
            }

            // Each panel is optional and null-checked, so a toolbar without it is unaffected.
            if (this._inputFields != null)
            {
                this._inputFields.SetActive(false);
            }

            if (this._colorAndDirectionInput != null)
            {
                this._colorAndDirectionInput.SetActive(false);
            }

            if (this._triColorInput != null)
            {
                this._triColorInput.SetActive(false);
            }
        }

        private void Update()
        {
            var selectedOption = this.GetSelectedOptions();

            // Strings compare by value, so reading the same option again raises nothing. Only a
            // different text, or a change to or from null, raises an event.
            if (selectedOption == this.SelectedOption)
            {
                return;
            }
            
            this.SelectedOption = selectedOption;

            // OriginatedWidget lets listeners tell the toolbars apart, since all of them raise the
            // same event type.
            Events.Instance.Raise(new ToolbarOptionChangedEvent { SelectedOption = this.SelectedOption, OriginatedWidget = this });
        }

        public void EnableInputs()
        {
            // Like the other two enable methods, this does nothing when the panel is unassigned.
            // DestroyAllOptions hides the panel again.
            if (this._inputFields != null)
            {
                this._inputFields.SetActive(true);
            }
        }

        public void EnableColorAndDirectionInput()
        {
            if (this._colorAndDirectionInput != null)
            {
                this._colorAndDirectionInput.SetActive(true);
            }
        }

        public void EnableTriColorInput()
        {
            if (this._triColorInput != null)
            {
                this._triColorInput.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Option strings are matched literally in the widgets toolbar and used as button object names,
    /// so changing a string changes which branch or child it reaches.
    /// </summary>
    public class ToolbarOptions
    {
        /// <summary>
        /// "Collector" and "Portals" have no branch in DrawSecondLevelToolbar, so choosing them
        /// only clears the lower toolbars.
        /// </summary>
        public static string[] OverallOptions =
                    new string[]
                    {
                        "Slot",
                        "Piece",
                        "Blocker",
                        "Blocker2",
                        "Jelly",
                        "Spawner",
                        "Collector",
                        "HiddenObject",
                        "AboveBoard",
                        "Portals",
                        "Belt",
                        "Swapper"
                    };

        public static string[] GravityOptions =
                    new string[]
                    {
                        "Down",
                        "All Down",
                        "Up",
                        "All Up",
                        "Left",
                        "All Left",
                        "Right",
                        "All Right"
                    };

        public static string[] SlotOwnershipOptions =
                    new string[]
                    {
                        "None",
                        "AI",
                        "Human"
                    };

        public static string[] SlotOptions =
                    new string[]
                    {
                        "VisibleSlot",
                        "InvisibleSlot",
                        "Ownership"
                    };

        /// <summary>
        /// Only Gem, HMatchFour, VMatchFour, MatchL and MatchT open a color toolbar. NoPiece,
        /// MatchFive and MatchSix leave the third toolbar empty.
        /// </summary>
        public static string[] PieceTypeOptions =
                    new string[]
                    {
                        "NoPiece",
                        "Gem",
                        "HMatchFour",
                        "VMatchFour",
                        "MatchT",
                        "MatchL",
                        "MatchFive",
                        "MatchSix"
                    };

        /// <summary>
        /// Choosing "Custom" or "Regular" under Spawner makes the widgets toolbar raise a
        /// CustomSpawnSettingEvent.
        /// </summary>
        public static string[] SpawnerTypeOptions =
                    new string[]
                    {
                        "Regular",
                        "Custom"
                    };

        /// <summary>
        /// Index 0 is "RandomColor". Callers passing startIndex 1 (Swapper, ColorChangingBlocker
        /// and ColorImmovable) show only the six named colors.
        /// </summary>
        public static string[] PieceColorOptions =
                    new string[]
                    {
                        "RandomColor",
                        "Red",
                        "Blue",
                        "Yellow",
                        "Orange",
                        "Green",
                        "Purple"
                    };

        public static string[] BlockerOptions =
                    new string[]
                    {
                        "MLayeredImmovable",
                        "MLayeredMovable",
                        "Collectible",
                        "ColorWheel",
                        "ObjectCreator",
                        "ColorChangingBlocker",
                        "ColorImmovable",
                        "TwoByTwoImmovable"
                    };

        public static string[] Blocker2Options =
                    new string[]
                    {
                        "FilmCanisterBlocker",
                        "DualColorMovable",
                        "LighthouseBlocker",
                        "Binoculars",
                        "Balloon",
                        "Goggle"
                    };

        public static string[] AboveBoardOptions =
                    new string[]
                    {
                        "Cage",
                        "BonusCreator"
                    };

        /// <summary>
        /// Layer counts are kept as text, and the chosen text reaches the editor as ThirdLevelMode.
        /// </summary>
        public static string[] ImmovableBlockerLayers =
                    new string[]
                    {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6"
                    };

        public static string[] MovableBlockerLayers =
                    new string[]
                    {
                        "1",
                        "2"
                    };

        public static string[] JellyLayers =
                    new string[]
                    {
                        "1",
                        "2",
                        "3"
                    };

        public static string[] WheelOptions =
                    new string[]
                    {
                        "5",
                        "6"
                    };

        /// <summary>
        /// "Random" plus every unordered pair of the six letters: 15 pairs, 16 entries in all.
        /// </summary>
        public static string[] DualColorOptions =
            new string[]
            {
                "Random",
                "R | B",
                "R | Y",
                "R | O",
                "R | G",
                "R | P",
                "B | Y",
                "B | O",
                "B | G",
                "B | P",
                "Y | O",
                "Y | G",
                "Y | P",
                "O | G",
                "O | P",
                "G | P"
            };
    }
}
