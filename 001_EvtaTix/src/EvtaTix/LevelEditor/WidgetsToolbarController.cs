/*
 * Drives three cascading ToolbarControllers whose choices become the level editor's
 * FirstLevelMode, SecondLevelMode and ThirdLevelMode, and forwards tool-specific inputs to the
 * editor. A change from the first toolbar clears the lower choices and fills the second toolbar
 * from the first choice. A change from the second toolbar clears the third choice and fills the
 * third toolbar. Each toolbar raises these changes from its own Update, so a click arrives here on
 * a later frame. Choosing Spawner and then Custom or Regular raises the CustomSpawnSettingEvent
 * that the spawn table listens for. SetSelections replays a saved path through the three toolbars,
 * one frame per level.
 */
namespace EvtaTix.LevelEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using EvtaTix.Match.Core;

    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Pairs an option name with a sprite in the inspector; the Belt toolbar looks up direction
    /// names here.
    /// </summary>
    [Serializable]
    public class OptionSprite
    {
        public string Option;

        public Sprite Sprite;
    }

    public class WidgetsToolbarController : MonoBehaviour
    {
        [SerializeField]
        private ToolbarController _firstLevelToolbar;

        [SerializeField]
        private ToolbarController _secondLevelToolbar;

        [SerializeField]
        private ToolbarController _thirdLevelToolbar;

        [SerializeField]
        private InputField _widthInput;

        [SerializeField]
        private InputField _heightInput;

        [SerializeField]
        private InputField _layerInput;

        [SerializeField]
        private List<OptionSprite> _optionSprites;

        [SerializeField]
        private InputField _lengthInput;

        [SerializeField]
        private Dropdown _sideDropDown;

        [SerializeField]
        private Dropdown _biSideDropDown;

        [SerializeField]
        private Dropdown _biColorDropDown;

        [SerializeField]
        private List<Dropdown> _triColorDropDowns;

        private string _selectedFirstOption;

        private string _selectedSecondOption;

        private string _selectedThirdOption;

        private LevelEditorManager _instance;

        private void Awake()
        {
            // The listener is added in Awake and the first toolbar is filled in Start, so the
            // listener exists before any toolbar can raise a change.
            Events.Instance.AddListener<ToolbarOptionChangedEvent>(this.OnOptionChanged);
            this._instance = SingletonGameObject<LevelEditorManager>.Instance;
        }

        private void Start()
        {
            this._firstLevelToolbar.Init(ToolbarOptions.OverallOptions);
        }

        private void Update()
        {
            // Written every frame, so the editor always holds the latest choices, including null
            // for levels not yet chosen.
            this._instance.FirstLevelMode = this._selectedFirstOption;
            this._instance.SecondLevelMode = this._selectedSecondOption;
            this._instance.ThirdLevelMode = this._selectedThirdOption;
        }
        private void OnDestroy()
        {
            Events.Instance.RemoveListener<ToolbarOptionChangedEvent>(this.OnOptionChanged);
        }

        private void OnOptionChanged(ToolbarOptionChangedEvent msg)
        {
            if (msg.OriginatedWidget == this._firstLevelToolbar)
            {
                this._selectedFirstOption = this._firstLevelToolbar.SelectedOption;
                // Clearing both lower choices here, and clearing both lower toolbars in the
                // redraw, keeps a stale second or third choice from surviving a first-level
                // switch.
                this._selectedThirdOption = this._selectedSecondOption = null;

                this.DrawSecondLevelToolbar();
            }
            else if (msg.OriginatedWidget == this._secondLevelToolbar)
            {
                // This branch reads the value from the message, while the others read the
                // toolbar's property. ToolbarController.Update sets both to the same text before
                // raising.
                this._selectedSecondOption = msg.SelectedOption;
                this._selectedThirdOption = null;

                this.DrawThirdLevelToolbar();
            }
            else if (msg.OriginatedWidget == this._thirdLevelToolbar)
            {
                this._selectedThirdOption = this._thirdLevelToolbar.SelectedOption;
            }

            // Checked after every change. Selecting Spawner alone raises nothing, and then picking
            // Custom raises IsSet true.
            if (this._selectedFirstOption == "Spawner" && this._selectedSecondOption == "Custom")
            {
                Events.Instance.Raise(new CustomSpawnSettingEvent { IsSet = true });
            }
            else if (this._selectedFirstOption == "Spawner" && this._selectedSecondOption == "Regular")
            {
                Events.Instance.Raise(new CustomSpawnSettingEvent { IsSet = false });
            }
        }

        private void DrawSecondLevelToolbar()
        {
            // Both lower toolbars are cleared before the new second one is built. A first choice
            // with no branch leaves both empty.
            this._secondLevelToolbar.DestroyAllOptions();
            this._thirdLevelToolbar.DestroyAllOptions();

            if (this._selectedFirstOption == "Slot")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.SlotOptions);
            }
            else if (this._selectedFirstOption == "Piece")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.PieceTypeOptions);
            }
            else if (this._selectedFirstOption == "Blocker")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.BlockerOptions);
            }
            else if (this._selectedFirstOption == "Blocker2")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.Blocker2Options);
            }
            else if (this._selectedFirstOption == "Spawner")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.SpawnerTypeOptions);
            }
            else if (this._selectedFirstOption == "HiddenObject")
            {
                this._secondLevelToolbar.EnableInputs();
            }
            else if (this._selectedFirstOption == "Jelly")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.JellyLayers);
            }
            else if (this._selectedFirstOption == "Belt")
            {
                // The options are the Direction enum names, and both the loop start and startIndex
                // 1 skip the first name. sprites is indexed like directions, matching how Init
                // reads sprites by full index, so the name at index 2 gets sprites[2]. A name with
                // no OptionSprite match gets a null sprite.
                var directions = Enum.GetNames(typeof(Direction));
                var size = directions.Length;

                var sprites = new Sprite[size];
                for (var i = 1; i < size; i++)
                {
                    var option = directions[i];
                    var match = this._optionSprites.Find(x => x.Option == option);
                    if (match != null)
                    {
                        sprites[i] = match.Sprite;
                    }
                }

                this._secondLevelToolbar.Init(directions, 1, null, sprites);
            }
            else if (this._selectedFirstOption == "Swapper")
            {
                // Starting at 1 skips "RandomColor".
                this._secondLevelToolbar.Init(ToolbarOptions.PieceColorOptions, 1);
            }
            else if (this._selectedFirstOption == "AboveBoard")
            {
                this._secondLevelToolbar.Init(ToolbarOptions.AboveBoardOptions);
            }
        }

        private void DrawThirdLevelToolbar()
        {
            this._thirdLevelToolbar.DestroyAllOptions();

            // Branches are tried in order and the first match wins. The later branches test only
            // the second choice.
            if (this._selectedFirstOption == "Slot" && this._selectedSecondOption == "VisibleSlot")
            {
                 this._thirdLevelToolbar.Init(ToolbarOptions.GravityOptions);
            }
            else if (this._selectedFirstOption == "Slot" && this._selectedSecondOption == "Ownership")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.SlotOwnershipOptions);
            }
            else if (this._selectedFirstOption == "Piece" && (this._selectedSecondOption == "Gem" || this._selectedSecondOption == "HMatchFour" || this._selectedSecondOption == "VMatchFour" || this._selectedSecondOption == "MatchL" || this._selectedSecondOption == "MatchT"))
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.PieceColorOptions);
            }
            else if (this._selectedSecondOption == "ColorChangingBlocker")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.PieceColorOptions, 1);
            }
            else if (this._selectedSecondOption == "ColorImmovable")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.PieceColorOptions, 1);
            }
            else if (this._selectedSecondOption == "MLayeredImmovable")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.ImmovableBlockerLayers);
            }
            else if (this._selectedSecondOption == "MLayeredMovable")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.MovableBlockerLayers);
            }
            else if (this._selectedSecondOption == "ColorWheel")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.WheelOptions);
            }
            else if (this._selectedSecondOption == "DualColorMovable")
            {
                this._thirdLevelToolbar.Init(ToolbarOptions.DualColorOptions);
            }
            else if (this._selectedSecondOption == "FilmCanisterBlocker")
            {
                // These three branches show an input panel instead of buttons. The panel's values
                // arrive through the On... handlers below.
                this._thirdLevelToolbar.EnableInputs();
            }
            else if (this._selectedSecondOption == "Binoculars")
            {
                this._thirdLevelToolbar.EnableColorAndDirectionInput();
            }
            else if (this._selectedSecondOption == "Balloon")
            {
                this._thirdLevelToolbar.EnableTriColorInput();
            }
        }

        public void CallSetSelections(string firstSelection, string secondSelection, string thirdSelection)
        {
            // Runs as a coroutine so that it can wait a frame between levels.
            this.StartCoroutine(this.SetSelections(firstSelection, secondSelection, thirdSelection));
        }

        /// <summary>
        /// Each lower toolbar's buttons only exist after the toolbar above has raised its change in
        /// its Update and this controller has drawn the next level, so a frame is yielded after
        /// each selection. A selection must equal a current button's object name, which is the
        /// option text. A null or empty selection skips that level.
        /// </summary>
        private IEnumerator SetSelections(string firstSelection, string secondSelection, string thirdSelection)
        {
            if (firstSelection != null && firstSelection != string.Empty)
            {
                this._firstLevelToolbar.transform.FindChild(firstSelection).GetComponent<Toggle>().isOn = true;
                yield return null;
            }
            
            if (secondSelection != null && secondSelection != string.Empty)
            {
                this._secondLevelToolbar.transform.FindChild(secondSelection).GetComponent<Toggle>().isOn = true;
                yield return null;
            }

            if (thirdSelection != null && thirdSelection != string.Empty)
            {
                this._thirdLevelToolbar.transform.FindChild(thirdSelection).GetComponent<Toggle>().isOn = true;
            }
        }

        public string ReturnFirstToolbarSelection()
        {
            return this._firstLevelToolbar.GetSelectedOptions(); 
        }

        public string ReturnSecondToolbarSelection()
        {
            return this._secondLevelToolbar.GetSelectedOptions();
        }

        public string ReturnThirdToolbarSelection()
        {
            return this._thirdLevelToolbar.GetSelectedOptions();
        }

        public void OnChangeWidth()
        {
            // Width and height are stored as raw text, without parsing.
            SingletonGameObject<LevelEditorManager>.Instance.HiddenObjWidth = this._widthInput.text;
        }

        public void OnChangeHeight()
        {
            SingletonGameObject<LevelEditorManager>.Instance.HiddenObjHeight = this._heightInput.text;
        }

        public void OnChangeLayer()
        {
            // A parse failure logs and keeps 1. Any result outside 1 to 3 becomes 1 and is written
            // back to the field, e.g. "5" shows as "1".
            var layers = 1;
            try
            {
                layers = int.Parse(this._layerInput.text);
            }
            catch
            {
                Debug.LogError("Cannot parse layers");
            }

            if (layers < 1 || layers > 3)
            {
                layers = 1;
                this._layerInput.text = layers.ToString();
            }

            SingletonGameObject<LevelEditorManager>.Instance.JellyLayer = layers;
        }

        public void OnChangeFilmSide()
        {
            // The dropdown's visible text is parsed as a Side name, so each option text must equal
            // a Side member name, or Enum.Parse throws.
            string sideText = this._sideDropDown.options[this._sideDropDown.value].text;
            SingletonGameObject<LevelEditorManager>.Instance.FilmSide = (Side)Enum.Parse(typeof(Side), sideText);
        }

        public void OnInputFilmLength()
        {
            // A parse failure logs and stores 1. Parsed values are stored without a range check.
            var length = 1;
            try
            {
                length = int.Parse(this._lengthInput.text);
            }
            catch
            {
                Debug.LogError("Cannot parse film length");
            }
            SingletonGameObject<LevelEditorManager>.Instance.FilmLength = length;
        }

        public void OnSelectColor()
        {
            // Same rule as the film side: the option text must be a BoardPieceColor name.
            this._instance.BinocularColor = (BoardPieceColor)Enum.Parse(typeof(BoardPieceColor), this._biColorDropDown.options[this._biColorDropDown.value].text);
        }

        public void OnSelectSide()
        {
            this._instance.BinocularSide = (Side)Enum.Parse(typeof(Side), this._biSideDropDown.options[this._biSideDropDown.value].text);
        }
        
        public void OnTriColorChanged()
        {
            // Any change rewrites all three colors. The list needs at least three dropdowns and
            // TriColorSelected at least three slots.
            for (var i = 0; i < 3; i++)
            {
                this._instance.TriColorSelected[i] = (BoardPieceColor)Enum.Parse(typeof(BoardPieceColor), this._triColorDropDowns[i].options[this._triColorDropDowns[i].value].text);
            }
        }
    }
}
