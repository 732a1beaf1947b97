// Stand-in for the level editor's Unity scenes, which are not written: the RandomLevelEditor scene (its start
// menu, the main editor with its toolbars, board grid, settings dialogs and hotkeys, the play and save
// toolbar, what its test play's board finds beside it, and beside them the level diff, the boosters copy,
// the top and bottom levels and the economy editor, as the scene's panels refer to one another) and the
// scene of CheckIfLevelsHavePreGameBooster.
// The folders these tools work on are picked in the file browser in the editor; the player's --folder
// options hand them to the browser, in the order the tools ask.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>The level editor's scene: the start menu shows first, the main editor once a level is made or read.</summary>
        public static void RandomLevelEditor()
        {
            HandFoldersToTheFileBrowser();
            // The templates the panels instantiate rows from (a prefab is no part of the scene).
            var prefabs = new GameObject("Prefabs", typeof(RectTransform));
            prefabs.SetActive(false);

            Build("FileBrowser", "EvtaTix.LevelEditor.FileBrowserController");
            Build("LevelManager", "EvtaTix.Match.Core.LevelManager");
            // What the test play's board finds beside it: the random number manager, the screen fader, and the
            // game canvas that the board's HUD and popups join.
            Build("RandomNumberManager", "RandomNumberManager");
            Build("ScreenFader", "ScreenFader");
            GameObject gameCanvas = Build("GameCanvas");
            gameCanvas.AddComponent<Canvas>();
            gameCanvas.AddComponent<GraphicRaycaster>();
            Add(gameCanvas, "GameCanvas");
            EngineHost.FillPlaceholders(gameCanvas);
            // The editor's manager wakes with its version label filled in.
            var editorManager = new GameObject("LevelEditorManager", typeof(RectTransform));
            editorManager.SetActive(false);
            Add(editorManager, "EvtaTix.LevelEditor.LevelEditorManager");
            EngineHost.FillPlaceholders(editorManager);
            editorManager.SetActive(true);

            GameObject canvas = Build("RandomLevelEditor");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<GraphicRaycaster>();
            Build("EventSystem", "UnityEngine.EventSystems.EventSystem");

            GameObject mainEditor = Child(canvas, "MainEditor", false);
            GameObject startMenu = Child(canvas, "StartupMenu", false);
            GameObject tools = Child(canvas, "Tools", false);
            GameObject dialogs = Child(canvas, "Dialogs", false);

            BuildMainEditor(mainEditor, startMenu, prefabs);
            BuildDialogs(dialogs, prefabs);
            (Component economyManager, Component boostersCopy) = BuildTools(tools, prefabs);

            Component startup = Add(startMenu, "EvtaTix.LevelEditor.StartupMenuController");
            Wire(startup, "_mainEditor", mainEditor);
            Wire(startup, "_regionID", Field(startMenu, "RegionID", null, null));
            Wire(startup, "_levelID", Field(startMenu, "LevelID", null, null));
            Click(startMenu, "NewLevel", startup, "NewLevel");
            Click(startMenu, "ImportLevel", startup, "ImportLevel");
            Wire(startup, "_economyEditorButton", Click(startMenu, "EconomyOpenBtn", economyManager, "OpenEconomyEditor"));
            Wire(startup, "_levelDiffButton", Click(startMenu, "LevelDiffBtn", boostersCopy, "OpenDiffTool"));

            foreach (GameObject root in new[] { prefabs, canvas }) EngineHost.FillPlaceholders(root);
            dialogs.SetActive(true);
            tools.SetActive(true);
            startMenu.SetActive(true);
        }

        /// <summary>
        /// The scene that scans a folder of levels for the pre-game character booster on its start: the folder
        /// is the editor's LevelTesting/ShouldNotHaveCharPowPreGameBooster under the data path, where the
        /// player puts the levels of the --folder option.
        /// </summary>
        public static void CheckIfLevelsHavePreGameBooster()
        {
            string target = Path.Combine(Application.dataPath, "LevelTesting", "ShouldNotHaveCharPowPreGameBooster");
            Directory.CreateDirectory(target);
            foreach (string folder in Player.Folders)
            {
                foreach (string level in Directory.GetFiles(folder, "*.bytes"))
                {
                    File.Copy(level, Path.Combine(target, Path.GetFileName(level)), true);
                }
            }
            Build("LevelManager", "EvtaTix.Match.Core.LevelManager");
            Build("CheckIfLevelsHavePreGameBooster", "CheckIfLevelsHavePreGameBooster");
        }

        private static void HandFoldersToTheFileBrowser()
        {
            foreach (string folder in Player.Folders)
            {
                FileBrowser.Choose(folder);
            }
        }

        private static void BuildMainEditor(GameObject editor, GameObject startMenu, GameObject prefabs)
        {
            // The left toolbar: the level's settings.
            GameObject left = Child(editor, "LeftToolbar", false);
            Component leftToolbar = Add(left, "EvtaTix.LevelEditor.LeftToolbarController");
            Wire(leftToolbar, "_difficultyDropdown", Choice(left, "Difficulty", leftToolbar, "OnSelectDifficulty", "1", "2", "3"));
            Wire(leftToolbar, "_moves", Field(left, "Moves", leftToolbar, "OnInputMoves"));
            Wire(leftToolbar, "_piecesToChargePower", Field(left, "PiecesToChargePower", leftToolbar, "OnInputPiecesToChargePower"));
            Wire(leftToolbar, "_boardTypeDropdown", Choice(left, "BoardType", leftToolbar, "OnSelectBoardType", EnumNames("EvtaTix.Match.Core.GameBoardType")));
            Wire(leftToolbar, "_gameTypeDropdown", Choice(left, "GameType", leftToolbar, "OnSelectGameType", EnumNames("EvtaTix.Match.Core.GameMode")));
            GameObject boardSettings = Child(left, "BoardSettings");
            foreach (string settings in new[] { "SingleBoardSettings", "ScrollingBoardSettings", "MultipleBoardSettings" }) Child(boardSettings, settings, false);
            Wire(leftToolbar, "_boardSettingsPanel", boardSettings);
            foreach (string method in new[] { "OnEditObjectives", "OnEditBoosters", "OnEditPrelevelBoosters", "OnEditVariations", "OnCopyLevel", "CopyCurrentLevel", "PasteLevel" })
                Click(left, method.Replace("On", ""), leftToolbar, method);
            left.SetActive(true);

            // The three linked toolbars choosing what a click on the board puts down.
            GameObject widgets = Child(editor, "Widgets", false);
            Component widgetsToolbar = Add(widgets, "EvtaTix.LevelEditor.WidgetsToolbarController");
            GameObject toggle = Child(prefabs, "ToggleButton");
            Component toggleButton = Add(toggle, "ToggleButton");
            Wire(toggleButton, "_toggle", toggle.GetComponent<Toggle>() ?? toggle.AddComponent<Toggle>());
            Wire(toggleButton, "_btnText", Label(toggle, "Text"));
            var group = widgets.AddComponent<ToggleGroup>();
            foreach (string level in new[] { "First", "Second", "Third" })
            {
                GameObject bar = Child(widgets, level + "Toolbar");
                Component toolbar = Add(bar, "EvtaTix.LevelEditor.ToolbarController");
                Wire(toolbar, "_toggleBtn", toggle);
                Wire(toolbar, "_group", level == "First" ? group : bar.AddComponent<ToggleGroup>());
                Wire(widgetsToolbar, "_" + level.ToLowerInvariant() + "LevelToolbar", toolbar);
            }
            Wire(widgetsToolbar, "_optionSprites", Activator.CreateInstance(typeof(List<>).MakeGenericType(EngineHost.FindType("EvtaTix.LevelEditor.OptionSprite") ?? typeof(object))));
            Wire(widgetsToolbar, "_triColorDropDowns", Enumerable.Range(1, 3).Select(i => Choice(widgets, "TriColor" + i, widgetsToolbar, "OnTriColorChanged", EnumNames("EvtaTix.Match.Core.BoardPieceColor"))).ToList());
            widgets.SetActive(true);

            // The board: one SlotButton a cell, laid out by the grid.
            GameObject slot = Child(prefabs, "SlotButton");
            slot.AddComponent<Image>();
            Component slotButton = Add(slot, "EvtaTix.LevelEditor.SlotButton");
            GameObject belts = Child(slot, "BeltDirections");
            Wire(slotButton, "_beltDirectionObjs", EnumNames("EvtaTix.Match.Core.Direction").Select(d => Child(belts, d, false)).ToList());
            GameObject board = Child(editor, "Board", false);
            board.AddComponent<GridLayoutGroup>().cellSize = new Vector2(64f, 64f);
            Wire(Add(board, "EvtaTix.LevelEditor.BoardEditorController"), "_slotButton", slot);
            board.SetActive(true);

            // The spawn queue and table rows, the colour weights, spawn rows and loss prevention settings.
            GameObject queueRow = Row(prefabs, "QueueButton", "EvtaTix.LevelEditor.QueueButton", "_label");
            Component queue = Add(Child(editor, "SpawnQueue"), "EvtaTix.LevelEditor.SpawneQueueScrollViewController");
            Wire(queue, "_queueButton", queueRow);
            Click(editor, "AddToQueue", queue, "AddToQueue");
            Component table = Add(Child(editor, "SpawnTable"), "EvtaTix.LevelEditor.SpawnTableSetting");
            Wire(table, "_queueButton", queueRow);
            Wire(table, "_percentageInput", Field(editor, "Percentage", null, null));
            Click(editor, "AddToTable", table, "AddtoTable");
            GameObject weights = Child(editor, "ColorWeights");
            Component colorWeights = Add(weights, "EvtaTix.LevelEditor.ColorWeightsSetting");
            foreach (string color in new[] { "Red", "Blue", "Yellow", "Orange", "Purple", "Green" })
                Wire(colorWeights, "_" + color.ToLowerInvariant() + "WeightsInput", Field(weights, color, colorWeights, "OnChangeWeights", color));
            GameObject spawnRows = Child(editor, "SpawnPieces", false);
            Component spawnPieces = Add(spawnRows, "EvtaTix.LevelEditor.SpawnPieceController");
            Wire(spawnPieces, "_rowInput", Field(spawnRows, "Rows", spawnPieces, "Apply"));
            GameObject lossPrevention = Child(editor, "LossPrevention", false);
            Component lossPanel = Add(lossPrevention, "EvtaTix.LevelEditor.LossPreventionPanel");
            Wire(lossPanel, "_lossPreventionGenericObjective", Row(prefabs, "LossPreventionObjective", "EvtaTix.LevelEditor.LossPreventionGenericObjective", "_objectiveText"));
            Click(lossPrevention, "Refresh", lossPanel, "Refresh");
            Click(lossPrevention, "AssignWeights", lossPanel, "AssignWeights");
            Add(Label(editor, "LevelVariations").gameObject, "EvtaTix.LevelEditor.LevelVariationDisplay");

            // The play and save toolbar, and the hotkeys.
            GameObject playSave = Child(editor, "PlaySaveToolbar");
            Component playSaveToolbar = Add(playSave, "EvtaTix.LevelEditor.PlaySaveToolbarController");
            Wire(playSaveToolbar, "_mainEditor", editor);
            Wire(playSaveToolbar, "_startupMenu", startMenu);
            foreach (string action in new[] { "Play", "Save", "Quit" }) Click(playSave, action, playSaveToolbar, "On" + action);
            GameObject hotkeys = Child(editor, "HotkeyMenu", false);
            hotkeys.AddComponent<Button>();
            Component hotkeyMenu = Add(hotkeys, "HotkeyMenu");
            Wire(hotkeyMenu, "_widgetsToolbarControllerRef", widgetsToolbar);
            GameObject hotkeyRow = Child(prefabs, "Hotkey");
            for (int i = 0; i < 4; i++) Label(hotkeyRow, "Column" + i);
            Wire(hotkeyMenu, "_hotkeyPrefab", hotkeyRow);
            Wire(hotkeyMenu, "_hotkeyMenuPanel", Child(editor, "HotkeyMenuPanel", false));
            GameObject hotkeyToggle = Child(hotkeys, "HotkeyToggle");
            hotkeyToggle.AddComponent<Toggle>().image = hotkeyToggle.AddComponent<Image>();
            Wire(hotkeyMenu, "_hotkeyToggle", hotkeyToggle.GetComponent<Toggle>());
            Click(editor, "OpenHotkeyMenu", hotkeyMenu, "OpenHotkeyMenu");
            Click(editor, "ToggleHotkeys", hotkeyMenu, "ToggleHotkeys");
            hotkeys.SetActive(true);
        }

        /// <summary>The settings dialogs DialogManager shows one at a time, each with its close button.</summary>
        private static void BuildDialogs(GameObject dialogs, GameObject prefabs)
        {
            Component manager = Add(dialogs, "EvtaTix.LevelEditor.DialogManager");
            Wire(manager, "_dialog", Child(dialogs, "Dialog", false));
            GameObject tableRow = Row(prefabs, "TableEntry", "EvtaTix.LevelEditor.TableEntry", "_label");
            Label(tableRow, "ButtonText");
            Wire(tableRow.GetComponent(EngineHost.FindType("EvtaTix.LevelEditor.TableEntry") ?? typeof(Transform)), "_btnText", tableRow.transform.Find("ButtonText").GetComponent<Text>());
            // The objective dialogs' inputs (Target: _targetInput, ...): the generic one's target is read by its
            // AddObjective, the others' end their edits in the dialog's OnInputEnd.
            var objectiveInputs = new Dictionary<string, string[]>
            {
                { "_genericSetting", new[] { "Target" } },
                { "_collectionSetting", new[] { "Target", "InitialCount", "MaxAllowed" } },
                { "_clearBehindboardSetting", new[] { "Target" } },
                { "_findBehindboardSetting", new[] { "Target" } },
            };
            var panels = new (string field, string type, string[] buttons)[]
            {
                ("_mainMenuConfirmation", null, new string[0]),
                ("_genericSetting", "EvtaTix.LevelEditor.GenericSetting", new[] { "AddObjective" }),
                ("_collectionSetting", "EvtaTix.LevelEditor.CollectionMode", new string[0]),
                ("_clearBehindboardSetting", "EvtaTix.LevelEditor.ClearBehindBoardSetting", new string[0]),
                ("_findBehindboardSetting", "EvtaTix.LevelEditor.FindBehindBoardSetting", new string[0]),
                ("_objectiveScrollingSetting", null, new string[0]),
                ("_collectibleFollowingSetting", "EvtaTix.LevelEditor.CollectibleFollowing", new[] { "AddNode" }),
                ("_levelBoostersSetting", "EvtaTix.LevelEditor.LevelBoosterSetting", new[] { "AddBoosters" }),
                ("_prelevelBoosterSetting", "EvtaTix.LevelEditor.PrelevelBoosterSetting", new string[0]),
                ("_levelVariationSetting", "EvtaTix.LevelEditor.BoardVariationSetting", new[] { "AddVariations" }),
                ("_warningMessageGameObject", "WarningMessage", new string[0]),
            };
            foreach (var panel in panels)
            {
                GameObject go = Child(dialogs, panel.field.TrimStart('_'), false);
                Component setting = panel.type == null ? null : Add(go, panel.type);
                Wire(setting, "_tableEntryPrefab", tableRow);
                if (HasField(setting, "_nodePrefab")) Wire(setting, "_nodePrefab", Row(prefabs, "ScrollingNode", "EvtaTix.LevelEditor.ScrollingNodeButton", "_label"));
                if (HasField(setting, "_boosterDropdown")) Wire(setting, "_boosterDropdown", Choice(go, "Booster", null, null, EnumNames("EvtaTix.Match.Core.BoosterType")));
                if (HasField(setting, "_boardVariationDropdown")) Wire(setting, "_boardVariationDropdown", Choice(go, "Variation", null, null, EnumNames("EvtaTix.Enumerations.BoardVariations")));
                if (HasField(setting, "_directionDropdown")) Wire(setting, "_directionDropdown", Choice(go, "Direction", null, null, EnumNames("EvtaTix.Match.Core.Side")));
                if (HasField(setting, "_pieceDropdown")) Wire(setting, "_pieceDropdown", Choice(go, "Piece", null, null, ObjectiveIds));
                if (HasField(setting, "_table")) Wire(setting, "_table", Child(go, "Table").transform);
                foreach (string input in objectiveInputs.GetValueOrDefault(panel.field, new string[0]))
                    Wire(setting, "_" + char.ToLowerInvariant(input[0]) + input.Substring(1) + "Input",
                        Field(go, input, setting, panel.field == "_genericSetting" ? null : "OnInputEnd"));
                foreach (string button in panel.buttons) Click(go, button, setting, button);
                Click(go, "Close", manager, "OnClosePopup");
                Wire(manager, panel.field, go);
            }
            Component playSave = dialogs.transform.parent.Find("MainEditor/PlaySaveToolbar")?.GetComponents<Component>().Last();
            Click(dialogs.transform.Find("mainMenuConfirmation").gameObject, "Yes", playSave, "OnConfirmQuit");
        }

        /// <summary>
        /// The generic objectives dialog's piece options: the objective ids in the order its CountAndAdd methods
        /// pick them by index (6 and 7 the layered blockers, immovable and movable; 10 to 14 the cage, object
        /// creator, colour-changing, colour immovable and 2x2 blockers; 16 to 18 the dual-colour, lighthouse and
        /// film canister blockers; no method picks 8, 9 and 15). The gems' ids come first, in BoardPieceColor's
        /// order as the board's content lists them, then the rainbow pieces' (BoardPieceUtilities.GetRainbowPieceID)
        /// and the colour wheel; no blocker's content ships, so the blockers' ids are named after their piece types
        /// as JELLY_BLOCKER is.
        /// </summary>
        private static readonly string[] ObjectiveIds =
        {
            "BLUE_PIECE", "RED_PIECE", "YELLOW_PIECE", "ORANGE_PIECE", "GREEN_PIECE", "PURPLE_PIECE",
            "IMMOVABLE_LAYERED_BLOCKER", "MOVABLE_LAYERED_BLOCKER", "MATCH_FIVE_PIECE", "MATCH_SIX_PIECE",
            "CAGE_BLOCKER", "OBJECT_CREATOR_BLOCKER", "COLOR_CHANGING_BLOCKER", "COLOR_IMMOVABLE_BLOCKER",
            "TWO_BY_TWO_BLOCKER", "COLOR_WHEEL_BLOCKER", "DUAL_COLOR_MOVABLE_BLOCKER", "LIGHTHOUSE_BLOCKER",
            "FILM_CANISTER_BLOCKER",
        };

        /// <summary>
        /// The tools beside the editor: the level diff and boosters copy over two folders of levels, the top
        /// and bottom variants of a region's levels, and the economy editor; EconomyManager switches between them.
        /// </summary>
        private static (Component, Component) BuildTools(GameObject tools, GameObject prefabs)
        {
            GameObject diffSelection = Child(tools, "DiffSelection", false);
            Component diffTool = Add(diffSelection, "LevelDiffTool");
            foreach (string method in new[] { "SelectNewFolder", "SelectOldFolder", "DisplayDiffs" }) Click(diffSelection, method, diffTool, method);
            GameObject diffPanel = Child(diffSelection, "DiffPanel", false);
            Wire(diffTool, "_diffDisplayPanel", diffPanel);
            Wire(diffTool, "_diffDisplayContent", Child(diffPanel, "Content").transform);
            Wire(diffTool, "_diffPrefab", Label(prefabs, "Diff").gameObject);

            GameObject boosters = Child(diffSelection, "Boosters");
            Component boostersCopy = Add(boosters, "Make5Boosters4");
            foreach (string method in new[] { "SelectNewFolder", "SelectOldFolder", "ChangeBoosters" }) Click(boosters, method, boostersCopy, method);
            Wire(boostersCopy, "_diffSelection", diffSelection);

            GameObject topAndBottom = Child(tools, "TopAndBottom");
            Component topBottom = Add(topAndBottom, "ModifyForTopAndBottom");
            Click(topAndBottom, "OpenChangePanel", topBottom, "OpenChangePanel");
            GameObject changePanel = Child(topAndBottom, "ChangePanel", false);
            Wire(topBottom, "_changePanel", changePanel);
            Wire(topBottom, "_regionInput", Field(changePanel, "Region", null, null));
            Wire(topBottom, "_currentLevelText", Label(changePanel, "CurrentLevel"));
            Click(changePanel, "SelectLevelFolder", topBottom, "SelectLevelFolder");
            Click(changePanel, "GetRegionXFiles", topBottom, "GetRegionXFiles");
            GameObject changeButtons = Child(changePanel, "Buttons", false);
            foreach (string method in new[] { "AssignEasy", "AssignMedium1", "AssignMedium2", "AssignHard", "AssignExtreme", "MoveToNextLevel" })
                Click(changeButtons, method, topBottom, method);
            Wire(topBottom, "_buttonsParent", changeButtons);
            Wire(boostersCopy, "_topAndBottom15Parent", topAndBottom);

            GameObject economy = Child(tools, "EconomyEditor", false);
            Component economyEditor = Add(economy, "EconomyEditorSpace.EconomyEditor");
            var fileSelect = Choice(economy, "FileSelect", economyEditor, "SelectFile");
            fileSelect.captionText = Label(fileSelect.gameObject, "Caption");
            Wire(economyEditor, "FileSelect", fileSelect);
            Wire(economyEditor, "_bundleTypeList", new List<string>());
            Wire(economyEditor, "OtherRewardOptions", new List<string>());
            Wire(economyEditor, "_warningTextPrefab", Label(prefabs, "Warning").gameObject);
            Wire(economyEditor, "_newFileNameInput", Field(economy, "NewFileName", null, null));
            BuildEconomyRows(economyEditor, prefabs);
            foreach (string method in new[] { "GetFolderPath", "UnitTestAllFiles", "SaveCurrentEconomyData", "OpenTrailingCommaTest", "MakeNewEconomyFile" })
                Click(economy, method, economyEditor, method);
            Wire(boostersCopy, "_economyEditorParent", economy);

            Component economyManager = Add(tools, "EconomyManager");
            Wire(economyManager, "_economyEditorGameObject", economy);
            Wire(economyManager, "_diffParent", diffSelection);
            Wire(economyManager, "_topAndBottomParent", topAndBottom);
            Click(economy, "Close", economyManager, "CloseEconomyEditor");
            return (economyManager, boostersCopy);
        }

        /// <summary>
        /// The economy editor's row templates, as its prefabs hold them: an item with its tags, an exchange rate,
        /// a bundle panel a bundle type, and a bundle with its cost and reward lists, each row with its buttons
        /// and the amount fields whose edits it reports.
        /// </summary>
        private static void BuildEconomyRows(Component editor, GameObject prefabs)
        {
            GameObject listRow = Child(prefabs, "ItemForList");
            Component itemForList = Add(listRow, "ItemForList");
            Wire(itemForList, "_nameText", Label(listRow, "Name"));
            Wire(itemForList, "_amountInput", Edit(listRow, "Amount", itemForList, "AmountChange"));
            Press(listRow, "Delete", itemForList, "Delete");
            GameObject mapRow = Child(prefabs, "ItemForMap");
            Add(mapRow, "ItemForMap");

            GameObject tag = Child(prefabs, "Tag");
            Label(tag, "Text");
            Persistent(tag.AddComponent<Button>().onClick, Add(tag, "TagButton"), "OnClick");
            GameObject item = Child(prefabs, "Item");
            Component itemComponent = Add(item, "Item");
            Wire(itemComponent, "_itemNameText", Label(item, "Name"));
            Wire(itemComponent, "_tagButton", tag);
            GameObject addTag = Child(item, "AddTagSelect");
            addTag.AddComponent<Dropdown>();
            Wire(itemComponent, "_addTagGameObject", addTag);
            Wire(itemComponent, "_contentTransform", Child(item, "Tags").transform);
            Press(item, "AddTag", itemComponent, "AddTag");
            Press(item, "DeleteItem", itemComponent, "DeleteItem");
            GameObject itemPanel = Child(prefabs, "ItemPanel");
            Component itemPanelComponent = Add(itemPanel, "ItemPanel");
            Wire(itemPanelComponent, "_itemPrefab", item);
            Wire(itemPanelComponent, "_itemNameInput", Field(itemPanel, "NewItemName", null, null));
            Press(itemPanel, "MakeNewItem", itemPanelComponent, "MakeNewItem");

            GameObject rate = Child(prefabs, "ExchangeRate");
            Component rateComponent = Add(rate, "ExchangeRate");
            Wire(rateComponent, "_exchangeRateNameText", Label(rate, "Name"));
            Wire(rateComponent, "_rateInput", Edit(rate, "Rate", rateComponent, "AssignRate"));
            Press(rate, "Delete", rateComponent, "DeleteExchangeRate");
            GameObject ratePanel = Child(prefabs, "ExchangeRatePanel");
            Component ratePanelComponent = Add(ratePanel, "ExchangeRatePanel");
            Wire(ratePanelComponent, "ContentTransform", Child(ratePanel, "Content").transform);
            Wire(ratePanelComponent, "_exchangeRateSpawnPrefab", rate);
            Press(ratePanel, "MakeNewExchangeRate", ratePanelComponent, "MakeNewExchangeRate");

            GameObject bundle = Child(prefabs, "Bundle");
            Component bundleComponent = Add(bundle, "Bundle");
            Wire(bundleComponent, "BundleNameText", Label(bundle, "Name"));
            foreach (var list in new[] { ("_costList", "CostList", "AddCost"), ("_rewardList", "RewardList", "AddReward"),
                         ("_rewardMap", "RewardMap", "AddReward"), ("_otherRewards", "OtherRewardScript", "AddReward") })
            {
                GameObject holder = Child(bundle, list.Item2);
                Component component = Add(holder, list.Item2);
                Wire(component, "_itemForListPrefab", listRow);
                Wire(component, "_otherRewardItemPrefab", listRow);
                Wire(component, "_itemForMapPrefab", mapRow);
                Press(holder, list.Item3, component, list.Item3);
                Wire(bundleComponent, list.Item1, component);
            }
            Press(bundle, "Delete", bundleComponent, "DeleteBundle");
            GameObject bundlePanel = Child(prefabs, "BundlePanel");
            Component bundlePanelComponent = Add(bundlePanel, "BundlePanel");
            Wire(bundlePanelComponent, "BundleNameText", Label(bundlePanel, "Name"));
            Wire(bundlePanelComponent, "ContentTransform", Child(bundlePanel, "Content").transform);
            Wire(bundlePanelComponent, "NewBundleNameInput", Field(bundlePanel, "NewBundleName", null, null));
            Press(bundlePanel, "AddBundle", bundlePanelComponent, "AddBundle");

            foreach (var prefab in new[] { ("_itemPanelPrefab", itemPanel), ("_itemPrefab", item), ("_exchangeRatePanelPrefab", ratePanel),
                         ("_exchangeRatePrefab", rate), ("_bundlePanelPrefab", bundlePanel), ("_bundlePrefab", bundle) })
                Wire(editor, prefab.Item1, prefab.Item2);
        }

        /// <summary>A button of a row template whose click calls the method of the row's own copy of the component.</summary>
        private static void Press(GameObject parent, string name, Component target, string method)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<Image>();
            Persistent(go.AddComponent<Button>().onClick, target, method);
        }

        /// <summary>An input field of a row template; ending an edit calls the method of the row's own copy of the component.</summary>
        private static InputField Edit(GameObject parent, string name, Component target, string method)
        {
            InputField field = Field(parent, name, null, null);
            Persistent(field.onEndEdit, target, method);
            return field;
        }

        /// <summary>A prefab's persistent call (the inspector's event list), which a copy of the prefab makes on its own copy.</summary>
        private static void Persistent(UnityEngine.Events.UnityEventBase unityEvent, Component target, string method)
        {
            if (target == null) return;
            var call = Activator.CreateInstance(typeof(UnityEngine.Events.PersistentCall), true);
            SetField(call, "m_Target", target);
            SetField(call, "m_MethodName", method);
            ((System.Collections.IList)typeof(UnityEngine.Events.UnityEventBase)
                .GetField("m_PersistentCalls", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(unityEvent)).Add(call);
        }

        private static GameObject Child(GameObject parent, string name, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        private static Text Label(GameObject parent, string name)
        {
            return Child(parent, name).AddComponent<Text>();
        }

        /// <summary>A row template holding its component, with the label it writes to.</summary>
        private static GameObject Row(GameObject prefabs, string name, string componentType, string labelField)
        {
            GameObject row = Child(prefabs, name);
            Type type = EngineHost.FindType(componentType);
            Component component = type != null && typeof(Component).IsAssignableFrom(type) ? row.AddComponent(type) : null;
            if (labelField != null)
            {
                Wire(component, labelField, Label(row, "Label"));
                row.AddComponent<Button>().onClick.AddListener(() => Invoke(component, "OnClick"));
            }
            return row;
        }

        /// <summary>A button that calls the method of the target, as the scene wires it.</summary>
        private static Button Click(GameObject parent, string name, Component target, string method, params object[] args)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            button.onClick.AddListener(() => Invoke(target, method, args));
            return button;
        }

        /// <summary>An input field; ending an edit calls the method of the target, if any.</summary>
        private static InputField Field(GameObject parent, string name, Component target, string method, params object[] args)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<Image>();
            InputField field = go.AddComponent<InputField>();
            field.textComponent = Label(go, "Text");
            if (method != null) field.onEndEdit.AddListener(text => Invoke(target, method, args));
            return field;
        }

        private static Dropdown Choice(GameObject parent, string name, Component target, string method, params string[] options)
        {
            GameObject go = Child(parent, name);
            Dropdown dropdown = go.AddComponent<Dropdown>();
            dropdown.AddOptions(options.ToList());
            if (method != null) dropdown.onValueChanged.AddListener(value => Invoke(target, method));
            return dropdown;
        }

        /// <summary>Sets a serialized field of a component that is in the build.</summary>
        private static void Wire(Component target, string name, object value)
        {
            if (target != null) SetField(target, name, value);
        }

        private static bool HasField(Component target, string name)
        {
            for (Type t = target?.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly) != null) return true;
            return false;
        }

        private static string[] EnumNames(string typeName)
        {
            Type type = EngineHost.FindType(typeName);
            return type == null ? new string[0] : Enum.GetNames(type);
        }

        private static void Invoke(Component target, string method, params object[] args)
        {
            if (target == null)
            {
                return;
            }
            target.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray())?.Invoke(target, args);
        }
    }
}
