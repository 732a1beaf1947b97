/*
 * Drives the left-hand level settings panel. It copies the current level's ID, difficulty, moves,
 * power charge count, board type and game type into the widgets, and writes widget edits back into
 * that level. RefreshWidgets is the single redraw path: it also forces a scrolling board's game
 * type to fit its scrolling mode and shows the settings panel for the board type. Board,
 * difficulty and paste changes raise BoardChangesEvent for other views, and a LevelChangesEvent
 * reloads the level and redraws.
 */
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

namespace EvtaTix.LevelEditor
{
    public class LeftToolbarController : MonoBehaviour
    {
        [SerializeField] private Text _regionId = default;

        [SerializeField] private Text _levelId = default;

        [SerializeField] private Dropdown _difficultyDropdown = default;

        [SerializeField] private InputField _moves = default;

        [SerializeField] private InputField _piecesToChargePower = default;
        
        [SerializeField] private Dropdown _boardTypeDropdown = default;

        [SerializeField] private Dropdown _gameTypeDropdown = default;

        [SerializeField] private GameObject _boardSettingsPanel = default;

        [SerializeField] private Toggle _passivePowerUpToggle = default;

        private LevelProfile _allLevels;

        private SingleLevelProfile _currentLevel;

        private GameObject _boardSettings;

        /// <summary>
        /// Paste source set by CopyCurrentLevel; it stays null until CopyCurrentLevel is called.
        /// </summary>
        private SingleLevelProfile _copiedLevel;

        private void Awake()
        {
            // Subscribed in Awake and removed in OnDestroy, so level changes are handled even
            // while this object is disabled.
            Events.Instance.AddListener<LevelChangesEvent>(OnLevelChanged);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<LevelChangesEvent>(OnLevelChanged);

        }

        private void OnEnable()
        {
            _allLevels = SingletonGameObject<LevelManager>.Instance.AllLevelInfos;
            _currentLevel = SingletonGameObject<LevelManager>.Instance.CurrentLevelInfo;

            // With no current level the widgets are left as they were.
            if (_currentLevel == null)
            {
                return;
            }

            RefreshWidgets();
        }

        private void RefreshWidgets()
        {
            // LevelID packs the region as hundreds and the level as the remainder. Example: 312
            // gives region 3, level 12.
            var regionId = _currentLevel.LevelID / 100;
            var levelId = _currentLevel.LevelID % 100;
            
            SingletonGameObject<LevelEditorManager>.Instance.CurrentRegionId = regionId;

            _regionId.text = $"Region: {regionId}";
            _levelId.text = $"Level: {levelId}";

            // DifficultyID starts at 1 and dropdown indices start at 0, and the same offset of one
            // is applied when the dropdown is read back.
            _difficultyDropdown.value = _currentLevel.DifficultyID - 1;

            _moves.text = _currentLevel.Moves.ToString();

            _piecesToChargePower.text = _currentLevel.PiecesToChargePower.ToString();

            // The dropdown's option order must match the GameBoardType values, because the index
            // is used as the enum value directly; the game type dropdown follows the same rule.
            _boardTypeDropdown.value = (int) _currentLevel.BoardType;

            // A scrolling board's game type is tied to its scrolling mode. Objective-triggered
            // cannot be Collection and falls back to Generic, while collectible-following must be
            // Collection. This changes the level data itself, not just the widget.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard)
            {
                if (_currentLevel.ScrollingPath.Type == ScrollingBoardType.ObjectiveTriggered &&
                    _currentLevel.GameType == GameMode.Collection)
                {
                    _currentLevel.GameType = GameMode.Generic;
                }
                else if (_currentLevel.ScrollingPath.Type == ScrollingBoardType.CollectibleFollowing &&
                         _currentLevel.GameType != GameMode.Collection)
                {
                    _currentLevel.GameType = GameMode.Collection;
                }
            }
            
            _gameTypeDropdown.value = (int) _currentLevel.GameType;

            // Hides the panel shown for the previous board type, then looks up the matching child
            // panel by name and shows it. A board type without a branch leaves no panel shown.
            if (_boardSettings != null)
            {
                _boardSettings.SetActive(false);
            }

            if (_currentLevel.BoardType == GameBoardType.SingleBoard)
            {
                _boardSettings = _boardSettingsPanel.transform.Find("SingleBoardSettings").gameObject;
                _boardSettings.SetActive(true);
            }
            else if (_currentLevel.BoardType == GameBoardType.ScrollingBoard)
            {
                _boardSettings = _boardSettingsPanel.transform.Find("ScrollingBoardSettings").gameObject;
                _boardSettings.SetActive(true);
            }
            else if (_currentLevel.BoardType == GameBoardType.MultipleBoards)
            {
                _boardSettings = _boardSettingsPanel.transform.Find("MultipleBoardSettings").gameObject;
                _boardSettings.SetActive(true);
            }
        }

        private void OnLevelChanged(LevelChangesEvent msg)
        {
            _allLevels = SingletonGameObject<LevelManager>.Instance.AllLevelInfos;
            _currentLevel = SingletonGameObject<LevelManager>.Instance.CurrentLevelInfo;

            RefreshWidgets();
        }

        public void OnInputPiecesToChargePower()
        {
            // Non-numeric input logs an error and stores 0, and the redraw that follows then shows
            // 0 in the field.
            try
            {
                _currentLevel.PiecesToChargePower = int.Parse(_piecesToChargePower.text);
            }
            catch
            {
                Debug.LogError("Cannot parse matches to charge power, please only input digits");
                _currentLevel.PiecesToChargePower = 0;
            }

            RefreshWidgets();
        }

        public void OnInputMoves()
        {
            // Same parse-or-zero rule as the power charge field.
            try
            {
                _currentLevel.Moves = int.Parse(_moves.text);
            }
            catch
            {
                Debug.LogError("Cannot parse moves, please only input digits");
                _currentLevel.Moves = 0;
            }

            RefreshWidgets();
        }

        public void OnSelectDifficulty()
        {
            // Reselecting the current difficulty returns early, so the board index is kept and no
            // event is raised.
            if (_difficultyDropdown.value + 1 == _currentLevel.DifficultyID)
            {
                return;
            }

            var difficulty = _difficultyDropdown.value + 1;

            // LevelManager switches to the level for that difficulty and returns it. The board
            // index goes back to 0, and BoardChangesEvent tells board views to redraw.
            _currentLevel = SingletonGameObject<LevelManager>.Instance.SwitchDifficultyTo(difficulty);

            SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx = 0;

            Events.Instance.Raise(new BoardChangesEvent());

            RefreshWidgets();
        }

        public void OnSelectGameType()
        {
            if (_gameTypeDropdown.value == (int)_currentLevel.GameType)
                return;

            // A collectible-following scrolling board refuses any game type except Collection, and
            // the redraw puts the dropdown back to the stored type.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard &&
                _currentLevel.ScrollingPath.Type == ScrollingBoardType.CollectibleFollowing &&
                (GameMode) _gameTypeDropdown.value != GameMode.Collection)
            {
                RefreshWidgets();
                return;
            }

            // An accepted change wipes the objectives on every board and resets the scrolling
            // path, so objectives set for the old game type do not carry over.
            _currentLevel.GameType = (GameMode) _gameTypeDropdown.value;

            var boardCount = _currentLevel.LevelBoards.Count;

            for (var i = 0; i < boardCount; i++)
            {
                var board = _currentLevel.LevelBoards[i];
                board.BoardObjectives.Reset();
            }
            
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard)
            {
                _currentLevel.ScrollingPath.Reset();
            }

            RefreshWidgets();
        }

        public void OnSelectBoardType()
        {
            if(_currentLevel.BoardType == (GameBoardType) _boardTypeDropdown.value)
                return;

            // Changing the board type discards all boards and starts over with one board from
            // GenerateNewBoard(9, 9) at index 0.
            _currentLevel.BoardType = (GameBoardType) _boardTypeDropdown.value;
            _currentLevel.LevelBoards.Clear();
            _currentLevel.LevelBoards.Add(BoardProfile.GenerateNewBoard(9, 9));
            SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx = 0;
            // New scrolling levels start as objective-triggered, so the redraw that follows turns
            // a Collection game type into Generic. New multi-board levels take Right as the next
            // board side.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard)
            {
                _currentLevel.ScrollingPath.Reset();
                _currentLevel.ScrollingPath.Type = ScrollingBoardType.ObjectiveTriggered;
            }
            else if (_currentLevel.BoardType == GameBoardType.MultipleBoards)
            {
                _currentLevel.NextBoardSide = Side.Right;
            }

            Events.Instance.Raise(new BoardChangesEvent());

            RefreshWidgets();
        }

        public void OnEditObjectives()
        {
            // Collectible-following scrolling levels open only their own dialog and skip the
            // game-type dialogs.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard && _currentLevel.ScrollingPath.Type == ScrollingBoardType.CollectibleFollowing)
            {
                SingletonGameObject<DialogManager>.Instance.Init(DialogOption.CollectibleFollowingSetting);
                return;
            }

            // Game types without a case open no dialog here.
            switch (_currentLevel.GameType)
            {
                case GameMode.Generic:
                    SingletonGameObject<DialogManager>.Instance.Init(DialogOption.GenericSetting);
                    break;
                case GameMode.ClearBehindBoard:
                    SingletonGameObject<DialogManager>.Instance.Init(DialogOption.ClearBehindboardSetting);
                    break;
                case GameMode.Collection:
                    SingletonGameObject<DialogManager>.Instance.Init(DialogOption.CollectionSetting);
                    break;
                case GameMode.FindBehindBoard:
                    SingletonGameObject<DialogManager>.Instance.Init(DialogOption.FindBehindboardSetting);
                    break;
            }

            // Objective-triggered scrolling levels get the scrolling objective dialog on top of
            // the game-type dialog, through InitAdditively instead of Init.
            if (_currentLevel.BoardType == GameBoardType.ScrollingBoard && _currentLevel.ScrollingPath.Type == ScrollingBoardType.ObjectiveTriggered)
            {
                SingletonGameObject<DialogManager>.Instance.InitAdditively(DialogOption.ObjectiveScrollingSetting);
            }
        }

        public void OnEditBoosters()
        {
            SingletonGameObject<DialogManager>.Instance.Init(DialogOption.LevelBoostersSetting);
        }

        public void OnEditPrelevelBoosters()
        {
            SingletonGameObject<DialogManager>.Instance.Init(DialogOption.PrelevelBoosterSetting);
        }

        public void OnEditVariations()
        {
            SingletonGameObject<DialogManager>.Instance.Init(DialogOption.BoardVariationSetting);
        }

        /// <summary>
        /// Builds three copies of the current level and passes them to AddNewDifficulty with
        /// difficulties 1, 2 and 3, then reloads the level for the selected difficulty. No event is
        /// raised and the widgets are not redrawn.
        /// </summary>
        public void OnCopyLevel()
        {
            for (var i = 1; i <= 3; i++)
            {
                var newDifficulty = new SingleLevelProfile(_currentLevel);
                _allLevels.AddNewDifficulty(newDifficulty, i);
            }

            _currentLevel = _allLevels.GetLevelByDifficulty(_difficultyDropdown.value + 1);
        }

        public void OnTogglePassivePowerUp()
        {
            SingletonGameObject<LevelEditorManager>.Instance.PassivePowerUpEnabled = _passivePowerUpToggle.isOn;
        }

        /// <summary>
        /// Stores a new SingleLevelProfile built from the current level as the paste source;
        /// nothing else changes until PasteLevel is called.
        /// </summary>
        public void CopyCurrentLevel()
        {
            _copiedLevel = new SingleLevelProfile(_currentLevel);
        }

        /// <summary>
        /// Throws if nothing has been copied yet. Each paste stores its own copy of the copied
        /// level, so pasted difficulties do not share one instance.
        /// </summary>
        public void PasteLevel()
        {
            // The dropdown index addresses AllLevelVariations directly, while DifficultyID is one
            // higher. Example: dropdown index 1 replaces entry 1 and marks it as difficulty 2,
            // which SwitchDifficultyTo(2) then loads.
            var difficulty = _difficultyDropdown.value + 1;
            var pastedLevel = new SingleLevelProfile(_copiedLevel);
            pastedLevel.DifficultyID = _difficultyDropdown.value + 1;
            SingletonGameObject<LevelManager>.Instance.AllLevelInfos.AllLevelVariations[_difficultyDropdown.value] = pastedLevel;

            _currentLevel = SingletonGameObject<LevelManager>.Instance.SwitchDifficultyTo(difficulty);

            Events.Instance.Raise(new BoardChangesEvent());

            RefreshWidgets();
        }
    }
}
