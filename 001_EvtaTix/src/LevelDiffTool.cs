/*
 * Compares two folders of level files and shows, for each level and difficulty, the old and new
 * move counts, objectives and color weights. The user picks each folder through the shared file
 * browser, and its callbacks store the paths. DisplayDiffs then clears the panel, calls
 * CheckLevelDiffs, and turns each returned string into one instantiated text row. CheckLevelDiffs
 * first reloads both level sets through GetFiles, which pairs each new file with the old file of
 * the same base name. It then writes the same lines to a text file through WriteDiff.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

public class LevelDiffTool : MonoBehaviour
{
    /// <summary>
    /// Lines collected by the latest CheckLevelDiffs run. The list is rebuilt on each run and also
    /// returned to the caller.
    /// </summary>
    private List<string> _output;

    private string _newLevelsPath;
    /// <summary>
    /// New levels keyed by file name without extension, for example Level12_TOP. GetFiles fills it.
    /// </summary>
    private Dictionary<string, LevelProfile> newLevels;
    private string _oldLevelsPath;
    /// <summary>
    /// Old levels keyed by the base name before any underscore, for example Level12, so several new
    /// variants share one old entry.
    /// </summary>
    private Dictionary<string, LevelProfile> oldLevels;

    private FileBrowserController _fileBrowser;

    [SerializeField]
    private GameObject _diffPrefab;
    [SerializeField]
    private GameObject _diffDisplayPanel;
    [SerializeField]
    private Transform _diffDisplayContent;

    void Awake()
    {
        _fileBrowser = SingletonGameObject<FileBrowserController>.Instance;
        // Empty paths mark a folder as not yet chosen, and DisplayDiffs does nothing until both
        // are set.
        _newLevelsPath = string.Empty;
        _oldLevelsPath = string.Empty;
    }

    public void SelectNewFolder()
    {
        // A request made while the browser is already open is ignored.
        if(_fileBrowser.IsBrowserOpen)
        {
            return;
        }

        // The browser reports the chosen path later through AssignNewFolder rather than returning
        // it here.
        _fileBrowser.OpenSelectionBrowser(AssignNewFolder, true);
    }

    public void AssignNewFolder(string path)
    {
        _newLevelsPath = path;
    }

    public void SelectOldFolder()
    {
        if(_fileBrowser.IsBrowserOpen)
        {
            return;
        }

        _fileBrowser.OpenSelectionBrowser(AssignOldFolder, true);
    }

    public void AssignOldFolder(string path)
    {
        _oldLevelsPath = path;
    }

    public void DisplayDiffs()
    {
        // Nothing runs unless both folders are chosen, they differ from each other, and the
        // browser is closed.
        if(_newLevelsPath == string.Empty || _oldLevelsPath == string.Empty || _newLevelsPath == _oldLevelsPath || _fileBrowser.IsBrowserOpen)
        {
            return;
        }

        // clear out previous output
        foreach(Transform t in _diffDisplayContent)
        {
            // Destroy only takes effect at the end of the frame, so removing children while
            // looping over the Transform does not disturb the loop.
            Destroy(t.gameObject);
        }

        _diffDisplayPanel.SetActive(true);
        var output = CheckLevelDiffs();

        foreach(var s in output)
        {
            var newDiff = Instantiate(_diffPrefab, _diffDisplayContent) as GameObject;
            // Each output string becomes the text of one row, and a string may itself contain line
            // breaks.
            newDiff.GetComponent<Text>().text = s;
        }
    }

    public List<string> CheckLevelDiffs()
    {
        // GetFiles must run first because the lookups below read the dictionaries it rebuilds.
        GetFiles();
        _output = new List<string>();

        // An empty new folder, or a load that failed on its first file, leaves newLevels empty.
        // That case returns the single message below, and WriteDiff is not reached.
        if(newLevels.Count == 0)
        {
            _output.Add("No new levels to check");
            return _output;
        }

        foreach(var newLevel in newLevels)
        {
            // Reduces the key to the old-level key, so Level12_TOP gives Level12, matching how
            // GetFiles keyed oldLevels.
            var levelPath = newLevel.Key.Split('/');
            var levelName = levelPath[levelPath.Length - 1];
            levelPath = levelName.Split('_');
            levelName = levelPath[0];

            _output.Add("Level: " + newLevel.Key);

            for(int i = 0; i < newLevel.Value.AllLevelVariations.Count; i++)
            {
                var newLevelVar = newLevel.Value.AllLevelVariations[i];
                // The old variation is taken at the same index, so levels are compared difficulty
                // by difficulty. This means the old level needs at least as many variations as the
                // new one.
                var oldLevelVar = oldLevels[levelName].AllLevelVariations[i];

                _output.Add("Difficulty " + (i + 1));
                _output.Add("Old moves: " + oldLevelVar.Moves + ", New moves: " + newLevelVar.Moves);

                // Objective-triggered scrolling boards are reported per scrolling-path node, since
                // their objectives sit on the path. All other boards are reported per board.
                if(newLevelVar.BoardType == GameBoardType.ScrollingBoard && newLevelVar.ScrollingPath.Type == ScrollingBoardType.ObjectiveTriggered)
                {
                    string diff = "Scrolling path objectives: \n";

                    for(int j = 0; j < newLevelVar.ScrollingPath.ObjectivePaths.Count; j++)
                    {
                        diff += (j + 1) + " node objectives: Old ";

                        // Old path nodes are read at the new level's node index j.
                        foreach(var o in oldLevelVar.ScrollingPath.ObjectivePaths[j].Objective.Objectives)
                        {
                            diff += " {" + o.Key + ", " + o.Value + "}, ";
                        }

                        diff += " ; New";

                        foreach(var o in newLevelVar.ScrollingPath.ObjectivePaths[j].Objective.Objectives)
                        {
                            diff += " {" + o.Key + ", " + o.Value + "}, ";
                        }

                        diff += "\n";
                    }

                    _output.Add(diff);

                    string sharedWeights = "\nOld board weights: ";

                    // For scrolling boards, only the first board's color weights are listed, for
                    // both the old and the new level.
                    foreach(var w in oldLevelVar.LevelBoards[0].ColorWeights)
                    {
                        sharedWeights += w + ", ";
                    }

                    sharedWeights += "; New board weights: ";

                    foreach(var w in newLevelVar.LevelBoards[0].ColorWeights)
                    {
                        sharedWeights += w + ", ";
                    }

                    sharedWeights += "\n";

                    _output.Add(sharedWeights);
                }
                else
                {
                    // Boards are paired by index j, and the new level's board count drives the
                    // loop.
                    for(int j = 0; j < newLevelVar.LevelBoards.Count; j++)
                    {
                        // output the objectives and weights of the boards
                    var oldObjectives = "Old board " + (j + 1) + " objectives:";

                        foreach(var o in oldLevelVar.LevelBoards[j].BoardObjectives.Objectives)
                        {
                            oldObjectives += " (" + o.Key + ", " + o.Value + ")";
                        }

                        oldObjectives += "; New board " + (j + 1) + " objectives:";

                        foreach(var o in newLevelVar.LevelBoards[j].BoardObjectives.Objectives)
                        {
                            oldObjectives += " (" + o.Key + ", " + o.Value + ")";
                        }

                        _output.Add(oldObjectives);

                        string oldWeights = "Old board " + (j + 1) + " weights: ";

                        foreach(var w in oldLevelVar.LevelBoards[j].ColorWeights)
                        {
                            oldWeights += w + ", ";
                        }
                    
                        oldWeights += "; New board " + (j + 1) + " weights: ";

                        foreach(var w in newLevelVar.LevelBoards[j].ColorWeights)
                        {
                            oldWeights += w + ", ";
                        }

                        oldWeights += "\n";

                        _output.Add(oldWeights);
                    }
                }

            }
        }

        // The file is overwritten on every run with the full list.
        WriteDiff(_output);

        return _output;
    }

    private void GetFiles()
    {
        // Get all level files for new and old directories
        newLevels = new Dictionary<string, LevelProfile>();
        oldLevels = new Dictionary<string, LevelProfile>();

        // The file name is taken with either separator, so the folder part never reaches the
        // old-level lookup.
        string[] levelFileNames = Directory.GetFiles(_newLevelsPath, "*.bytes");

        // Any failure while reading or parsing stops the loop. Levels loaded before it stay in the
        // dictionaries, and the error message is added as a row.
        try
        {
            foreach(string name in levelFileNames)
            {
                var splitName = name.Split('/');
                var finalSplit = Path.GetFileName(name);

                // For example, Level12_TOP.bytes splits on the underscore to give Level12.
                // Level12.bytes has no underscore and splits on the dot, which also gives Level12.
                if(finalSplit.Contains("_"))
                {
                    splitName = finalSplit.Split('_');
                }
                else
                {
                    splitName = finalSplit.Split('.');
                }

                finalSplit = splitName[0];

                string fileName = Path.GetFileNameWithoutExtension(name);
                var parsedNewLevel = LevelDataParser.ParseLevelString(File.ReadAllText(name));

                // The matching old file must exist under that base name with .bytes in the old
                // folder. If it is missing, File.ReadAllText throws and the catch below ends
                // loading.
                string filePath = _oldLevelsPath + "/" + finalSplit + ".bytes";

                // Several new variants of one level share a single parsed old level, which is
                // loaded only once.
                if(!oldLevels.ContainsKey(finalSplit))
                {
                    oldLevels.Add(finalSplit, LevelDataParser.ParseLevelString(File.ReadAllText(filePath)));
                }

                newLevels.Add(fileName, parsedNewLevel);
            }
        }
        catch(System.Exception e)
        {
            Debug.LogError(e);
            // DisplayDiffs has already cleared the content before this runs, so the error row
            // comes before any diff rows.
            var errorDiff = Instantiate(_diffPrefab, _diffDisplayContent) as GameObject;
            errorDiff.GetComponent<Text>().text = e.Message;
        }
    }

    private void WriteDiff(List<string> diffList)
    {
        string directoryPath = string.Empty;

        if(Application.isEditor)
        {
            // File.WriteAllText does not create missing folders, so the LevelTesting folder must
            // already exist in the editor case.
            directoryPath = Application.dataPath + "/LevelTesting/";
        }
        else
        {
            directoryPath = Application.dataPath + "/";
        }

        directoryPath += "LevelChanges.txt";
        string changes = string.Empty;

        foreach(string s in diffList)
        {
            changes += s + "\n";
        }

        File.WriteAllText(directoryPath, changes);
    }
}
