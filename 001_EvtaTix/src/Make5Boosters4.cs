using System;
using System.Collections.Generic;
using System.IO;

using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;

using UnityEngine;

public class Make5Boosters4 : MonoBehaviour
{
    #region SERIALIZABLE_FIELDS

    /// <summary>
    /// The parent gameobject containing Economy Editor and all components therein.
    /// </summary>
    [SerializeField]
    private GameObject _economyEditorParent;

    /// <summary>
    /// The parent of the dropdowns and buttons that update Top/Bottom Gems of 15 levels.
    /// </summary>
    [SerializeField]
    private GameObject _topAndBottom15Parent;
    #endregion

    #region PRIVATE_FIELDS

    private List<string> _output;

    //New Levels Folder
    //Folder with levels that need update
    string _newLevelsPath;

    // Levels
    Dictionary<string, LevelProfile> newLevels;

    //Old Levels Folder
    //Folder with levels that are to be used as source of truth
    string _oldLevelsPath;

    //Levels
    Dictionary<string, LevelProfile> oldLevels;

    /// <summary>
    /// The browser with which to explore the file hierarchy.
    /// </summary>
    FileBrowserController _fileBrowser;

    /// <summary>
    /// The GameObject which contains the UI to select source and diff folders.
    /// </summary>
    [SerializeField]
    private GameObject _diffSelection;
    LevelManager _lvlManagerNew;
    #endregion PRIVATE_FIELDS

    #region UNITY_EVENT_METHODS

    /// <summary>
    /// Implements Unity's MonoBehaviour.Awake
    /// Initialize objects.
    /// </summary>
    void Awake()
    {
        _fileBrowser = SingletonGameObject<FileBrowserController>.Instance;
        _newLevelsPath = string.Empty;
        _oldLevelsPath = string.Empty;
    }

    #endregion UNITY_EVENT_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// Opens the Diff Tool.
    /// </summary>
    public void OpenDiffTool()
    {
        if (SingletonGameObject<FileBrowserController>.Instance.IsBrowserOpen) { return; }

        _diffSelection.SetActive(true);
        _economyEditorParent.SetActive(false);
        _topAndBottom15Parent.SetActive(false);
    }

    #endregion PUBLIC_METHODS

    #region EVENT_HANDLERS
    /// <summary>
    /// Opens the browsing interface.
    /// The folder picked will is used as the base of comparison (new folder).
    /// </summary>
    public void SelectNewFolder()
    {
        if (_fileBrowser.IsBrowserOpen) { return; }
        _fileBrowser.OpenSelectionBrowser(AssignNewFolder, true);
    }

    /// <summary>
    /// Updates the "new" folder
    /// </summary>
    /// <param name="path"></param>
    public void AssignNewFolder(string path)
    {
        _newLevelsPath = path;
    }

    /// <summary>
    /// Opens the browsing interface.
    /// The folder picked will be the source of truth (old folder)
    /// </summary>
    public void SelectOldFolder()
    {
        if (_fileBrowser.IsBrowserOpen) { return; }
        _fileBrowser.OpenSelectionBrowser(AssignOldFolder, true);
    }

    /// <summary>
    /// Updates the "old" folder
    /// </summary>
    /// <param name="path"></param>
    public void AssignOldFolder(string path)
    {
        _oldLevelsPath = path;
    }

    /// <summary>
    /// Function invoked by the update button.
    /// </summary>
    public void ChangeBoosters()
    {
        //Which levels to fix? Select with .bytes at the end to select levels
        string[] levelPaths = Directory.GetFiles(_newLevelsPath, "*.bytes");

        //Handle level interface
        _lvlManagerNew = SingletonGameObject<LevelManager>.Instance;

        //Parse both levels
        try
        {
            foreach (string s in levelPaths)
            {
                //Get the name of the level for comparison later
                string[] splitedPath = s.Split('/');
                string lvlName = Path.GetFileName(s);
                //Remove the Levels, or individual difficulity settings
                if (lvlName.Contains("_"))
                {
                    splitedPath = lvlName.Split('_');
                }
                else
                {
                    // Names without an underscore are cut at the first dot, so names that contain
                    // dots lose everything after the first one.
                    splitedPath = lvlName.Split('.');
                }
                lvlName = splitedPath[0]; lvlName += ".bytes";

                //Open the newLevel
                _lvlManagerNew.AllLevelInfos = new LevelProfile();
                _lvlManagerNew.AllLevelInfos = LevelDataParser.ParseLevelString(File.ReadAllText(s));

                //Open the oldlevel
                LevelProfile oldInfo = LevelDataParser.ParseLevelString(File.ReadAllText(_oldLevelsPath + "/" + lvlName));

                // Only the boosters change; everything else in the new level is written back as it
                // was parsed.
                _lvlManagerNew.AllLevelInfos.AllowedBoosters = oldInfo.AllowedBoosters;
                File.WriteAllText(s, LevelDataParser.GetLevelString(_lvlManagerNew.AllLevelInfos));
            }
        }
        catch (Exception error)
        {
            Debug.LogError(error);
        }
    }
    #endregion EVENT_HANDLERS
}
