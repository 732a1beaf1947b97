using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace EvtaTix.LevelEditor
{
    /// <summary>
    /// The editor's play and save toolbar: test play loads the board beside the editor (the board takes
    /// the level in LevelManager while in edit mode) and the editor comes back when the board unloads;
    /// save checks the level (LevelUnitTests, its warnings shown) and writes the level file through the
    /// file browser; quit asks first, then goes back to the start menu.
    /// </summary>
    public class PlaySaveToolbarController : MonoBehaviour
    {
        [SerializeField] private GameObject _mainEditor = default;

        [SerializeField] private GameObject _startupMenu = default;

        private void Awake()
        {
            Events.Instance.AddListener<BoardSceneUnloadedEvent>(OnBoardSceneUnloaded);
        }

        private void OnDestroy()
        {
            Events.Instance.RemoveListener<BoardSceneUnloadedEvent>(OnBoardSceneUnloaded);
        }

        public void OnPlay()
        {
            _mainEditor.SetActive(false);
            SceneManager.LoadSceneAsync("BoardScene", LoadSceneMode.Additive);
        }

        public void OnSave()
        {
            FileBrowserController fileBrowser = SingletonGameObject<FileBrowserController>.Instance;
            if (fileBrowser.IsBrowserOpen)
            {
                return;
            }

            LevelManager levelManager = SingletonGameObject<LevelManager>.Instance;
            if (!LevelUnitTests.RunTests(levelManager.AllLevelInfos))
            {
                SingletonGameObject<DialogManager>.Instance.Init(DialogOption.WarningMessage, LevelUnitTests.Warnings);
            }

            string fileName = "Level" + levelManager.CurrentLevelInfo.LevelID + ".bytes";
            fileBrowser.OpenFileSavingBrowser(levelManager.ParseLevelToOutput(), fileName, OnSaved);
        }

        public void OnQuit()
        {
            SingletonGameObject<DialogManager>.Instance.Init(DialogOption.QuitEditor);
        }

        public void OnConfirmQuit()
        {
            SingletonGameObject<DialogManager>.Instance.OnClosePopup();
            _mainEditor.SetActive(false);
            _startupMenu.SetActive(true);
        }

        private void OnSaved(bool saved)
        {
            Debug.Log(saved ? "Level saved" : "Level not saved");
        }

        private void OnBoardSceneUnloaded(BoardSceneUnloadedEvent msg)
        {
            _mainEditor.SetActive(true);
        }
    }
}
