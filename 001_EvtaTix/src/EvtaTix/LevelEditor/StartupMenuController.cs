/*
 * Runs the start screen, which either imports a level picked in the file browser or generates a
 * new one from typed region and level numbers. Both paths fill LevelManager.AllLevelInfos and then
 * call ShowMainEditor. That method selects the NORMAL difficulty level and board 0, hides this
 * menu and shows the main editor. Both actions do nothing while the browser is already open. The
 * economy and level-diff buttons are disabled when an import starts and enabled again in
 * ShowMainEditor.
 */
namespace EvtaTix.LevelEditor
{
    using System;

    using EvtaTix.Match.Core;

    using UnityEngine;
    using UnityEngine.UI;

    public class StartupMenuController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _mainEditor;

        [SerializeField]
        private InputField _regionID;

        [SerializeField]
        private InputField _levelID;

        private LevelManager _lvlManager;

        private FileBrowserController _fileBrowser;

        [SerializeField]
        private Button _economyEditorButton;

        [SerializeField]
        private Button _levelDiffButton;

        private void Awake()
        {
            this._lvlManager = SingletonGameObject<LevelManager>.Instance;
            this._fileBrowser = SingletonGameObject<FileBrowserController>.Instance;
        }

        public void ImportLevel()
        {
            if (this._fileBrowser.IsBrowserOpen)
            {
                return;
            }

            this._economyEditorButton.enabled = false;
            this._levelDiffButton.enabled = false;
            // ReadLevel is the browser's callback and receives the chosen level text.
            this._fileBrowser.OpenSelectionBrowser(this.ReadLevel);
        }

        public void NewLevel()
        {
            if (this._fileBrowser.IsBrowserOpen)
            {
                return;
            }

            int regionID = 1;
            int levelID = 1;

            // Both fields must parse. A failure in either one logs and returns before any level is
            // generated.
            try
            {
                regionID = int.Parse(this._regionID.text);
                levelID = int.Parse(this._levelID.text);
            }
            catch
            {
                Debug.LogError("Cannot parse region and level ID, please only input digits");
                return;
            }

            // Region and level form one number, region times 100 plus level, e.g. region 3 and
            // level 7 give 307.
            var levelStringID = regionID * 100 + levelID;

            this._lvlManager.AllLevelInfos = LevelProfile.GenerateRandomLevel(levelStringID);
            
            this.ShowMainEditor();
        }

        private void ReadLevel(string levelString)
        {
            try
            {
                this._lvlManager.ParseLevelFromInput(levelString);
            }
            catch (Exception e)
            {
                Debug.LogError("Exception when parsing level files: " + e.Message);
                return;
            }

            this.ShowMainEditor();
        }

        private void ShowMainEditor()
        {
            // The level and board index are set before the editor object is activated, so
            // components that draw in OnEnable under that activation read the new level.
            this._lvlManager.CurrentLevelInfo = this._lvlManager.AllLevelInfos.GetLevelByDifficulty(DifficultyLevel.NORMAL);
            // Always show first board
            SingletonGameObject<LevelEditorManager>.Instance.CurrentBoardIdx = 0;

            this.gameObject.SetActive(false);
            this._mainEditor.SetActive(true);

            this._economyEditorButton.enabled = true;
            this._levelDiffButton.enabled = true;
        }
    }
}
