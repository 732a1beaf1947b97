/*
 * Drives the level tools through the player and checks their output. Most tests boot a scene with
 * a recorded input script from the Data/Tools folder beside this source and step the engine a
 * fixed number of frames. They then read back what was written to temporary folders registered in
 * Player.Folders. Saved files are parsed again with LevelDataParser or the LevelManager to check
 * moves, objectives, boosters and pieces, and two tests also play the saved level on the board.
 * Each test that boots the editor clears Player.Folders and resets LevelEditorManager.IsEditMode
 * in a finally block, because that state is static and would carry into the next test of the
 * shared collection.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using EvtaTix.LevelEditor;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityPlayer;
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
        /// <summary>
        /// Makes a new folder under the system temp directory. The random file name keeps calls
        /// with the same name apart, as the objectives test needs when it asks for two "objectives"
        /// folders.
        /// </summary>
        private static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "tools-tests-" + name + "-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Resolves a data file against this source file's directory, taken at compile time through
        /// CallerFilePath, so the input scripts are found whatever the working directory. For
        /// example, "level_editor.txt" becomes that directory plus Data/Tools/level_editor.txt.
        /// </summary>
        internal static string ToolsData(string name, [CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "Data", "Tools", name);
        }

        [Fact]
        public void TheLevelEditorsClicksMakeARandomLevelChangeASlotAndSettingsSaveAFileTheLevelManagerReadsBackEqualAndTestPlayIt()
        {
            string folder = NewFolder("editor");
            // The folder is registered before the boot so the scripted run can save into it.
            Player.Folders.Add(folder);
            LevelManager levelManager;
            string saved;
            try
            {
                Player.Boot("RandomLevelEditor", File.ReadAllLines(ToolsData("level_editor.txt")));
                // The recorded clicks play out over these stepped frames, and the save is expected
                // to exist after the fortieth.
                for (int i = 0; i < 40; i++) EngineHost.Step();
                levelManager = LevelManager.Instance;
                saved = File.ReadAllText(Path.Combine(folder, "Level1203.bytes"));
                // The file on disk must equal what the LevelManager writes for its current level,
                // so the save wrote the edited level unchanged.
                Assert.Equal(levelManager.ParseLevelToOutput(), saved);

                // The test play: the board loads beside the editor with the level as edited.
                for (int i = 0; i < 10; i++) EngineHost.Step();
                Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("BoardScene").isLoaded);
                Assert.False(GameObject.Find("RandomLevelEditor").transform.Find("MainEditor").gameObject.activeSelf);
                Assert.Equal(33, BoardManager.Instance.CurrentSession.Moves);
            }
            finally
            {
                Player.Folders.Clear();
                // The editor's scene sets the game's edit mode for good; the other tests play the game.
                LevelEditorManager.IsEditMode = false;
            }

            // Parsing the saved text and writing it out again must give the same text, so the
            // format round-trips. The parsed profile is then checked field by field: ID 1203, 33
            // moves, only the row breaker allowed, and a red gem at piece [0, 0] of difficulty 1.
            levelManager.ParseLevelFromInput(saved);
            Assert.Equal(saved, levelManager.ParseLevelToOutput());
            SingleLevelProfile normal = levelManager.AllLevelInfos.GetLevelByDifficulty(1);
            Assert.Equal(1203, normal.LevelID);
            Assert.Equal(33, normal.Moves);
            Assert.Equal(new[] { BoosterType.ROW_BREAKER }, levelManager.AllLevelInfos.AllowedBoosters);
            BoardPieceInfo piece = normal.LevelBoards[0].BoardPieces[0, 0];
            Assert.Equal((BoardPieceType.Gem, BoardPieceColor.Red), (piece.Type, piece.Color));
        }

        [Fact]
        public void TheObjectiveDialogsSetEachGameModesTargetsAndTheSavedLevelPlaysItsObjectiveOnTheBoard()
        {
            // Saved twice: with the generic, collection and clear-behind objectives (difficulties 1 to 3), then
            // with difficulty 3 turned find-behind.
            string first = NewFolder("objectives"), second = NewFolder("objectives");
            // Both folders are registered in order, and the later reads expect a Level1204.bytes
            // in each, one per save.
            Player.Folders.AddRange(new[] { first, second });
            try
            {
                Player.Boot("RandomLevelEditor", File.ReadAllLines(ToolsData("objectives.txt")));
                for (int i = 0; i < 70; i++) EngineHost.Step();
            }
            finally
            {
                Player.Folders.Clear();
                LevelEditorManager.IsEditMode = false;
            }

            string saved = Path.Combine(first, "Level1204.bytes");
            // Difficulty 2 holds the collection objective: 5 to collect, 2 placed at the start, at
            // most 3 on the board at once.
            LevelProfile level = LevelDataParser.ParseLevelString(File.ReadAllText(saved));
            Assert.Equal(12, level.GetLevelByDifficulty(1).LevelBoards[0].BoardObjectives.Objectives["RED_PIECE"]);
            LevelObjective collection = level.GetLevelByDifficulty(2).LevelBoards[0].BoardObjectives;
            Assert.Equal((5, 2, 3), (collection.Objectives["COLLECTIBLE_PIECE_12"], collection.CollectibleInitalCount, collection.CollectibleMaxAllowedOnBoard));
            Assert.Equal(9, level.GetLevelByDifficulty(3).LevelBoards[0].BoardObjectives.Objectives["JELLY_BLOCKER"]);
            level = LevelDataParser.ParseLevelString(File.ReadAllText(Path.Combine(second, "Level1204.bytes")));
            Assert.Equal(4, level.GetLevelByDifficulty(3).LevelBoards[0].BoardObjectives.Objectives["HIDDEN_OBJECT_12"]);

            // The saved file on the board, as the player's --level plays it (with no listeners of another test's game).
            GameLaunch.New();
            // Points the board at the file saved in the first folder, the one with the generic
            // objective of 12 red pieces on difficulty 1.
            Player.LevelFile = saved;
            try
            {
                Player.Boot("BoardScene");
                // Waits with a limit of 3000 for the board and its session to exist; the assertion
                // fails if neither appears in time.
                Assert.True(EngineHost.RunUntil(() => BoardManager.Exists && BoardManager.Instance.CurrentSession != null, 3000));
                Assert.Equal(12, BoardManager.Instance.CurrentSession.TotalTargets["RED_PIECE"]);
            }
            finally
            {
                // Quitting only when the board exists keeps the cleanup from throwing if the wait
                // above timed out.
                if (BoardManager.Exists) BoardManager.Instance.QuitBoard();
                Player.LevelFile = null;
                LevelEditorManager.IsEditMode = false;
            }
        }

        [Fact]
        public void TheLevelDiffToolNamesTheChangedLevelWithItsOldAndNewMovesAndWritesLevelChanges()
        {
            // Starts from a reset engine, since the tool here is added to a bare GameObject rather
            // than loaded with a scene.
            EngineHost.Reset();
            string oldFolder = NewFolder("old");
            string newFolder = NewFolder("new");
            string shipped = Resources.Load<TextAsset>("Levels/Level1").text;
            // The old folder gets the shipped Level1 as is, and the new folder gets a copy named
            // Level1_TOP with difficulty 2 set to 19 moves.
            File.WriteAllText(Path.Combine(oldFolder, "Level1.bytes"), shipped);
            LevelProfile changed = LevelDataParser.ParseLevelString(shipped);
            changed.GetLevelByDifficulty(2).Moves = 19;
            File.WriteAllText(Path.Combine(newFolder, "Level1_TOP.bytes"), LevelDataParser.GetLevelString(changed));
            var tool = new GameObject("LevelDiffTool").AddComponent<LevelDiffTool>();

            // The new folder is chosen first and the old one second, with two frames stepped after
            // each choice.
            tool.SelectNewFolder();
            FileBrowser.Choose(newFolder);
            EngineHost.Step();
            EngineHost.Step();
            tool.SelectOldFolder();
            FileBrowser.Choose(oldFolder);
            EngineHost.Step();
            EngineHost.Step();
            var output = tool.CheckLevelDiffs();

            // The output is a list of lines: the level header first, then a "Difficulty 2" line
            // followed by its moves line. The old moves are read from the shipped file rather than
            // fixed in the test.
            Assert.Equal("Level: Level1_TOP", output[0]);
            int second = output.IndexOf("Difficulty 2");
            Assert.Equal("Old moves: " + LevelDataParser.ParseLevelString(shipped).GetLevelByDifficulty(2).Moves + ", New moves: 19", output[second + 1]);
            // The same report is also written to LevelChanges.txt under Application.dataPath, with
            // lines ending in "\n".
            Assert.Contains("Level: Level1_TOP\n", File.ReadAllText(Path.Combine(Application.dataPath, "LevelChanges.txt")));
        }

        [Fact]
        public void TheTopAndBottomToolWritesBothVariantsOfARegionsLevelInAFolderWhosePathHasAnUnderscore()
        {
            // A folder such as 001_EvtaTix/Resources/Levels/: its path holds an underscore, its level files none.
            string folder = NewFolder("top_and_bottom") + "/";
            // The editor script is expected to write Level1_TOP.bytes and Level1_BOTTOM.bytes next
            // to this copy of Level1.
            string shipped = Resources.Load<TextAsset>("Levels/Level1").text;
            File.WriteAllText(Path.Combine(folder, "Level1.bytes"), shipped);
            Player.Folders.Add(folder);
            try
            {
                Player.Boot("RandomLevelEditor", File.ReadAllLines(ToolsData("top_and_bottom.txt")));
                for (int i = 0; i < 20; i++) EngineHost.Step();
            }
            finally
            {
                Player.Folders.Clear();
                LevelEditorManager.IsEditMode = false;
            }

            // Medium 2: three moves fewer on top, two more at the bottom.
            int moves = LevelDataParser.ParseLevelString(shipped).GetLevelByDifficulty(1).Moves;
            // On difficulty 1, the top variant has three moves fewer than the shipped level and
            // the bottom variant two more.
            Assert.Equal(moves - 3, LevelDataParser.ParseLevelString(File.ReadAllText(Path.Combine(folder, "Level1_TOP.bytes"))).GetLevelByDifficulty(1).Moves);
            Assert.Equal(moves + 2, LevelDataParser.ParseLevelString(File.ReadAllText(Path.Combine(folder, "Level1_BOTTOM.bytes"))).GetLevelByDifficulty(1).Moves);
        }

        [Fact]
        public void ABenchmarkModuleIsTimedFromItsStartToItsFinishAndSentAsTheBenchmarkmoduleEvent()
        {
            // The benchmark system is built directly on a reset engine, together with the
            // GameCanvas it is placed beside.
            EngineHost.Reset();
            new GameObject("GameCanvas").AddComponent<GameCanvas>();
            var benchmark = new GameObject("BenchmarkSystem").AddComponent<BenchmarkSystem>();
            EngineHost.FillPlaceholders(benchmark.gameObject);
            // What GameManager does with the JSON of a benchmark_mode resource.
            benchmark.EnableBenchmarking(Newtonsoft.Json.JsonConvert.DeserializeObject<BenchmarkConfig>("{\"Mode\":\"low_end\"}"));
            Assert.Equal("low_end", benchmark.CurrentBenchmarkMode);

            // Console output is captured so the sent event lines can be read back. The real writer
            // is restored in finally so later tests print normally.
            var log = new StringWriter();
            TextWriter console = System.Console.Out;
            System.Console.SetOut(log);
            try
            {
                benchmark.StartModule("Startup", string.Empty);
                System.Threading.Thread.Sleep(20);
                // A module started later is open too: finishing "Startup" ends the one started under that id.
                benchmark.StartModule("Play_Level_1", string.Empty);
                // 101 frames are stepped while both modules are open, and the average fps is taken
                // from those frames.
                for (int i = 0; i < 101; i++) EngineHost.Step();
                benchmark.FinishModule("Startup");
            }
            finally
            {
                System.Console.SetOut(console);
            }

            // Single requires exactly one event line for Module_Startup; Play_Level_1, still open,
            // adds none for that id.
            string sent = log.ToString().Split('\n').Single(l => l.StartsWith("Cymetec: event benchmarkmodule") && l.Contains("module_id=Module_Startup,"));
            // elapsed_time is parsed as a TimeSpan and must be at least the 20 ms slept after the
            // start.
            System.TimeSpan elapsed = System.TimeSpan.Parse(System.Text.RegularExpressions.Regex.Match(sent, "elapsed_time=([^,]+)").Groups[1].Value);
            Assert.True(elapsed >= System.TimeSpan.FromMilliseconds(20), sent);
            Assert.Matches("average_fps=(60|59\\.9)", sent);
        }

        [Fact]
        public void TheLevelChecksWarnOfEachRuleALevelBreaksAndPassAFullySetLevel()
        {
            // A random level with one slot of difficulty 1 set to upward gravity, while the
            // specific-gravity flag stays unset and no boosters are listed.
            LevelProfile level = LevelProfile.GenerateRandomLevel(101);
            level.GetLevelByDifficulty(1).LevelBoards[0].Slots[0, 0].GravityDirection = Gravity.Up;

            // RunTests returns false, and Warnings holds one line per broken rule, in this order.
            Assert.False(LevelUnitTests.RunTests(level));
            Assert.Equal(new[]
            {
                "Boosters are not fully set in the level",
                "Prelevel boosters are not fully set in the level",
                "Gravity flag is not properly set in the level",
            }, LevelUnitTests.Warnings);

            // Listing every normal and pre-level booster and setting the SPECIFIC_GRAVITY bit
            // meets all three rules, so no warning remains.
            level.AllowedBoosters.AddRange(BoosterUtils.AvailableOrderedNormalBoosters);
            level.PrelevelBoosters.AddRange(BoosterUtils.AvailableOrderedPreLevelBoosters);
            level.BoardVariationBitmask |= (uint)EvtaTix.Enumerations.BoardVariations.SPECIFIC_GRAVITY;
            Assert.True(LevelUnitTests.RunTests(level));
            Assert.Empty(LevelUnitTests.Warnings);
        }
    }
}
