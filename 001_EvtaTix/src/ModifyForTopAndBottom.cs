/*
 * Walks through one region's level files and, for each one, writes a TOP copy with fewer moves and
 * a BOTTOM copy with more moves, logging every change. OpenChangePanel must run first, because it
 * fetches the file browser and level manager that the other methods use. The browser callback
 * stores the folder, GetRegionXFiles gathers the region's files, and MoveToNextLevel loads each
 * file into the level manager. Each Assign button writes both copies for the loaded level,
 * rewrites the change log, and advances to the next level.
 */
using System.IO;
using System.Collections.Generic;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

public class ModifyForTopAndBottom : MonoBehaviour 
{
    [SerializeField]
    private GameObject _changePanel;
    [SerializeField]
    private GameObject _buttonsParent;
    [SerializeField]
    private Text _currentLevelText;

    [SerializeField]
    private InputField _regionInput;

    private string _levelsPath;
    private string _currentLevel;
    /// <summary>
    /// Index into _regionLevelFileNames of the loaded level. It starts at -1 so the first
    /// MoveToNextLevel call lands on 0.
    /// </summary>
    private int _currentLevelIndex;

    private FileBrowserController _fileBrowser;

    private string[] levelFileNames;
    private List<string> _regionLevelFileNames;

    private LevelManager _lvlManager;
    /// <summary>
    /// Change log for the whole session. It is written out in full after each level, so the file
    /// always holds every change made so far.
    /// </summary>
    private string _changes;
    private string _pathAndName = string.Empty;

    public void OpenChangePanel()
    {
        _fileBrowser = SingletonGameObject<FileBrowserController>.Instance;

        if(_fileBrowser.IsBrowserOpen)
        {
            return;
        }

        _changePanel.SetActive(true);
        _lvlManager = SingletonGameObject<LevelManager>.Instance;
        _levelsPath = string.Empty;
        _changes = string.Empty;
        // Resetting the index and the log here starts a fresh session each time the panel opens.
        _currentLevelIndex = -1;
        SelectLevelFolder();
    }

    public void SelectLevelFolder()
    {
        if(_fileBrowser.IsBrowserOpen)
        {
                return;
        }

        _fileBrowser.OpenSelectionBrowser(AssignFolderPath, true);
    }

    public void AssignFolderPath(string path)
    {
        _levelsPath = path;
    }

    public void GetRegionXFiles()
    {
        if(_fileBrowser.IsBrowserOpen)
        {
            return;
        }

        int i;
        // Only a whole number is accepted, but the filter below is built from the raw input text.
        if(!int.TryParse(_regionInput.text, out i))
        {
            return;
        }

        levelFileNames = Directory.GetFiles(_levelsPath, "*.bytes");
        _regionLevelFileNames = new List<string>();

        foreach(string s in levelFileNames)
        {
            // This is a substring test on the full path, so region 3 keeps any path that contains
            // Level3.
            if(s.Contains("Level" + _regionInput.text))
            {
                _regionLevelFileNames.Add(s);
            }
        }

        if(Application.isEditor)
        {
            _pathAndName = Application.dataPath + "/LevelTesting/";
        }
        else
        {
            _pathAndName = Application.dataPath + "/";
        }

        _pathAndName += "TopAndBottomChanges.txt";
        _buttonsParent.SetActive(true);
        MoveToNextLevel();
    }

    public void MoveToNextLevel()
    {
        _currentLevelIndex++;

        // All files have been handled, so the panel and buttons close.
        if(_currentLevelIndex == _regionLevelFileNames.Count)
        {
            Debug.Log("Reached the end of the levels");
            _changePanel.SetActive(false);
            _buttonsParent.SetActive(false);
            return;
        }

        // ignore levels with changes already made
        if(Path.GetFileName(_regionLevelFileNames[_currentLevelIndex]).Contains("_"))
        {
            // Skipping works by recursion, so each skipped file adds one nested call.
            MoveToNextLevel();
            return;
        }

        string[] path = _regionLevelFileNames[_currentLevelIndex].Split('/');
        _currentLevel = Path.GetFileName(_regionLevelFileNames[_currentLevelIndex]);
        // Example: Level31.bytes becomes Level31, which is the base for the _TOP and _BOTTOM file
        // names.
        path = _currentLevel.Split('.');
        _currentLevel = path[0];

        _currentLevelText.text = _currentLevel;

        // A fresh profile is assigned before parsing, so no data from the previous level remains.
        _lvlManager.AllLevelInfos = new EvtaTix.Match.Core.LevelProfile();
        _lvlManager.ParseLevelFromInput(File.ReadAllText(_regionLevelFileNames[_currentLevelIndex]));
    }

    /// <summary>
    /// Only the first three variations are changed, so the loaded level needs at least three.
    /// Example: Assign(3, 2) on 20 moves writes 17 to the TOP copy and 22 to the BOTTOM copy.
    /// </summary>
    public void Assign(int topDelta, int bottomDelta, string difficulty)
    {
        // save the top (move decreases)
        int zeroMoves = _lvlManager.AllLevelInfos.AllLevelVariations[0].Moves;
        int oneMoves = _lvlManager.AllLevelInfos.AllLevelVariations[1].Moves;
        int twoMoves = _lvlManager.AllLevelInfos.AllLevelVariations[2].Moves;

        _lvlManager.AllLevelInfos.AllLevelVariations[0].Moves = zeroMoves - topDelta;
        _lvlManager.AllLevelInfos.AllLevelVariations[1].Moves = oneMoves - topDelta;
        _lvlManager.AllLevelInfos.AllLevelVariations[2].Moves = twoMoves - topDelta;

        string newLevelText = _lvlManager.ParseLevelToOutput();

        // The file name is appended directly to _levelsPath, with no separator added between them.
        using (StreamWriter outfile = new StreamWriter(_levelsPath + _currentLevel + "_TOP.bytes"))
        {
            outfile.Write(newLevelText);
        }

        _changes += _currentLevel + " TOP " + difficulty + ", -" + topDelta + " Moves\n";

        // save the bottom (moves increase)
       _lvlManager.AllLevelInfos.AllLevelVariations[0].Moves = zeroMoves + bottomDelta;
        _lvlManager.AllLevelInfos.AllLevelVariations[1].Moves = oneMoves + bottomDelta;
        _lvlManager.AllLevelInfos.AllLevelVariations[2].Moves = twoMoves + bottomDelta;

        newLevelText = _lvlManager.ParseLevelToOutput();

        using (StreamWriter outfile = new StreamWriter(_levelsPath + _currentLevel + "_BOTTOM.bytes"))
        {
            outfile.Write(newLevelText);
        }

        _changes += _currentLevel + " BOTTOM " + difficulty + ", +" + bottomDelta + " Moves\n";

        // The whole session log is rewritten, replacing the previous file contents.
        File.WriteAllText(_pathAndName, _changes);

        MoveToNextLevel();
    }

    /// <summary>
    /// Each button handler passes a fixed top decrease, bottom increase and label to Assign.
    /// </summary>
    public void AssignEasy()
    {
        Assign(5, 0, "Easy");
    }

    public void AssignMedium1()
    {
        Assign(4, 0, "Medium 1");
    }

    public void AssignMedium2()
    {
        Assign(3, 2, "Medium 2");
    }

    public void AssignHard()
    {
        Assign(3, 2, "Hard");
    }

    public void AssignExtreme()
    {
        Assign(2, 3, "Extreme");
    }
}
