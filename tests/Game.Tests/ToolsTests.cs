using System.IO;
using System.Linq;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The level tools (001): the level editor's saving through its file browser, the level diff tool
    /// over two folders of levels, and the level checks the editor runs before a save.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class ToolsTests
    {
        private static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "tools-tests-" + name + "-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void AnEditedLevelSavedThroughTheFileBrowserReadsBackEqual()
        {
            EngineHost.Reset();
            string folder = NewFolder("save");
            // What the start menu's new level and the left toolbar's copy make.
            LevelProfile level = LevelProfile.GenerateRandomLevel(1203);
            SingleLevelProfile hard = new SingleLevelProfile(level.GetLevelByDifficulty(1));
            hard.Moves = 12;
            hard.LevelBoards[0].Slots[0, 0] = new SlotInfo(0, 0, Gravity.Left);
            level.AddNewDifficulty(hard, 3);
            string saved = LevelDataParser.GetLevelString(level);
            bool? result = null;

            FileBrowserController browser = FileBrowserController.Instance;
            browser.OpenFileSavingBrowser(saved, "Level1203.bytes", ok => result = ok);
            FileBrowser.Choose(folder);
            EngineHost.Step();

            Assert.True(result);
            Assert.False(browser.IsBrowserOpen);
            LevelProfile read = LevelDataParser.ParseLevelString(File.ReadAllText(Path.Combine(folder, "Level1203.bytes")));
            Assert.Equal(saved, LevelDataParser.GetLevelString(read));
            Assert.Equal(3, read.GetLevelByDifficulty(3).DifficultyID);
            Assert.Equal(12, read.GetLevelByDifficulty(3).Moves);
            Assert.Equal(Gravity.Left, read.GetLevelByDifficulty(3).LevelBoards[0].Slots[0, 0].GravityDirection);
        }

        [Fact]
        public void TheLevelDiffToolNamesTheChangedLevelWithItsOldAndNewMovesAndWritesLevelChanges()
        {
            EngineHost.Reset();
            string oldFolder = NewFolder("old");
            string newFolder = NewFolder("new");
            string shipped = Resources.Load<TextAsset>("Levels/Level1").text;
            File.WriteAllText(Path.Combine(oldFolder, "Level1.bytes"), shipped);
            LevelProfile changed = LevelDataParser.ParseLevelString(shipped);
            changed.GetLevelByDifficulty(2).Moves = 19;
            File.WriteAllText(Path.Combine(newFolder, "Level1_TOP.bytes"), LevelDataParser.GetLevelString(changed));
            var tool = new GameObject("LevelDiffTool").AddComponent<LevelDiffTool>();

            tool.SelectNewFolder();
            FileBrowser.Choose(newFolder);
            EngineHost.Step();
            tool.SelectOldFolder();
            FileBrowser.Choose(oldFolder);
            EngineHost.Step();
            var output = tool.CheckLevelDiffs();

            Assert.Equal("Level: Level1_TOP", output[0]);
            int second = output.IndexOf("Difficulty 2");
            Assert.Equal("Old moves: " + LevelDataParser.ParseLevelString(shipped).GetLevelByDifficulty(2).Moves + ", New moves: 19", output[second + 1]);
            Assert.Contains("Level: Level1_TOP\n", File.ReadAllText(Path.Combine(Application.dataPath, "LevelChanges.txt")));
        }

        [Fact]
        public void TheLevelChecksWarnOfEachRuleALevelBreaksAndPassAFullySetLevel()
        {
            LevelProfile level = LevelProfile.GenerateRandomLevel(101);
            level.GetLevelByDifficulty(1).LevelBoards[0].Slots[0, 0].GravityDirection = Gravity.Up;

            Assert.False(LevelUnitTests.RunTests(level));
            Assert.Equal(new[]
            {
                "Boosters are not fully set in the level",
                "Prelevel boosters are not fully set in the level",
                "Gravity flag is not properly set in the level",
            }, LevelUnitTests.Warnings);

            level.AllowedBoosters.AddRange(BoosterUtils.AvailableOrderedNormalBoosters);
            level.PrelevelBoosters.AddRange(BoosterUtils.AvailableOrderedPreLevelBoosters);
            level.BoardVariationBitmask |= (uint)EvtaTix.Enumerations.BoardVariations.SPECIFIC_GRAVITY;
            Assert.True(LevelUnitTests.RunTests(level));
            Assert.Empty(LevelUnitTests.Warnings);
        }
    }
}
