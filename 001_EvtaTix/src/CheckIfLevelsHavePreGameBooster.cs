// <summary>
// I exist to scan through a directory where there are levels that should not have the pre game character power boosters.
// If those boosters exist in a file, I am printing the level that has the booster so that it can be redone.
// </summary>

using System;
using System.Collections.Generic;
using System.IO;
using EvtaTix.Match.Core;
using UnityEngine;

public class CheckIfLevelsHavePreGameBooster : MonoBehaviour
{
    // levels folder
    //Folder with levels
    string levelsPath;

    // Levels
    Dictionary<string, LevelProfile> levels;
     
    LevelManager _lvlManager;

    /// <summary>
    /// The scan runs on Start against a fixed folder under the project's data path.
    /// </summary>
    private void Start()
    {
        levelsPath = Application.dataPath + "/LevelTesting/ShouldNotHaveCharPowPreGameBooster";
        CheckPregameBooster();
    }


    public void CheckPregameBooster()
    {
        string[] levelPaths = Directory.GetFiles(levelsPath, "*.bytes");
        _lvlManager = SingletonGameObject<LevelManager>.Instance;

        //Parse each level that exists already
        try
        {
            foreach (string s in levelPaths)
            {
                //Get the name of the level for comparison later
                string[] splitedPath = s.Split('/');
                string lvlName = splitedPath[splitedPath.Length - 1];

                // The parsed level is stored on the shared LevelManager, so each scan replaces the
                // level it holds.
                _lvlManager.AllLevelInfos = new LevelProfile();
                _lvlManager.AllLevelInfos = LevelDataParser.ParseLevelString(File.ReadAllText(s));
                if(_lvlManager.AllLevelInfos.PrelevelBoosters.Count > 0)
                {
                    Debug.LogWarning(lvlName + " contains the pre-game character booster");
                }
            }

            Debug.LogWarning("Scan finished");
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }
}
