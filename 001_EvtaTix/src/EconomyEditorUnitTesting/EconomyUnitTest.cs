using EconomyEditorSpace;
using Newtonsoft.Json;
using EvtaTix.Store;
using EvtaTix.Store.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace EconomyEditorUnitTesting
{
    /// <summary>
    /// The idea behind this is that a lot of data is saved in various quantities across many economy files.
    /// Each file is saved independent of currentFile data that is modified and saved in the economy editor.
    /// When a file is changed it has to look through the other current files in memory as well as the regions.
    /// Class that receives a top level list of errors in all json files when an economy editor file is saved as json
    /// </summary>
    public class EconomyEditorUnitTest
    {

        /// <summary>
        /// List of current warnings in every json. Returned to the editor UI partial class to be shown to the player. During operation
        /// is added to during every test
        /// </summary>
        List<string> _warningList;

        /// <summary>
        /// List of current warnings in every json. Returned to the editor UI partial class to be shown to the player. Returned
        /// by the all checks test. Reset when the test is run
        /// </summary>
        List<string> _totalWarningList;

        /// <summary>
        /// dictionary containing all the economies with deserialized Json as their objects. Contains core, character, characters and regions
        /// </summary>
        Dictionary<string, EconomyData> _economyDataDictionary;

        /// <summary>
        /// Core and character economies kept at hand in order to be quickly accessed for warnings.
        /// </summary>
        EconomyData _coreEconomy;
        EconomyData _characterEconomy;
        /// <summary>
        /// The current data from a loaded economy file
        /// </summary>
        EconomyData _currentFileData;

        /// <summary>
        /// Region information stored in a json
        /// </summary>
        Dictionary<string, Dictionary<string, object>> _regionData;

        /// <summary>
        /// List of valid tags that items can have
        /// </summary>
        List<string> _validItemTags;

        /// <summary>
        /// List to ensure names do not pop up multiple times
        /// </summary>
        List<string> _bundleNames;

        /// <summary>
        /// Folder path where all the region files are
        /// </summary>
        string _regionFilePath;

        /// <summary>
        /// Warnings found while reading region files. Copied into the total list on every full run
        /// </summary>
        List<string> _regionWarningList;


        /// <summary>
        /// Runs unit test when a file is saved. Makes list of all warnings and return
        /// </summary>
        public List<string> FileUnitTest(string fileName, EconomyData passedData)
        {
            // The per-file warning list is rebuilt on each call, so a caller that keeps the
            // returned list keeps a separate object; AllFilesUnitTest copies each result into
            // _totalWarningList before the next file replaces it.
            ResetWarningList();
            _validItemTags = new List<string>();
            _currentFileData = passedData;

            //splits that file name to just be the actual individual name
            string[] splitFileName = fileName.Split('/');
            // Only the last '/' segment is kept, so "a/b/core_economy.json" is reported as
            // "core_economy.json". A name without '/' passes through unchanged.
            fileName = splitFileName[splitFileName.Length - 1];

            // Valid tags are the InventoryItem.Tag enum names, rebuilt on every call, so a tag is
            // valid only if it matches an enum member name exactly, case included.
            string[] tags = Enum.GetNames(typeof(InventoryItem.Tag));
            foreach (string tag in tags)
            {
                _validItemTags.Add(tag);
            }

            // The null case adds a warning and returns this list, since the checks below
            // dereference _currentFileData.
            if (passedData == null)
            {
                _warningList.Add("EditorEconomyData is null, something went very wrong.");
                return _warningList;
            }

            //all item tags for warnings
            CheckItemTagsForWarnings(fileName);

            //exchange rates check
            ExchangeRateCheck(fileName);

            // Bundle checks run last. UniversalBundleChecks also fills _bundleNames, which
            // AllFilesUnitTest resets once per run, so duplicate bundle names are caught across
            // files, not just within one file.
            CheckBundlesForWarnings(fileName);

            // _currentFileData is cleared so that no later check quietly reads a stale file; only
            // FileUnitTest sets it.
            _currentFileData = null;

            return _warningList;
        }

        /// <summary>
        /// resets total warning lists when all the unit tests are run
        /// </summary>
        private void ResetTotalWarningList()
        {
            _totalWarningList = new List<string>();
        }

        /// <summary>
        /// Resets warning lists
        /// </summary>
        private void ResetWarningList()
        {
            _warningList = new List<string>();
        }

        /// <summary>
        /// Given a filepath for the region files, load in the jsons as raw data. This function gets called by the
        /// EconomyEditor
        /// </summary>
        public void AssignRegionFilePath(string filePath)
        {
            _regionFilePath = filePath;
            _regionData = new Dictionary<string, Dictionary<string, object>>();
            _regionWarningList = new List<string>();

            // Only ".bytes" files directly in this folder are read. Subfolders are not searched.
            string[] documentPaths = Directory.GetFiles(_regionFilePath, "*.bytes");

            foreach (string path in documentPaths)
            {
                // The pattern takes "Region" followed by one to three digits and then a dot, e.g.
                // "Region7." or "Region12.". Because Regex.IsMatch is unanchored, the text can
                // appear anywhere in the path.
                if (!Regex.IsMatch(path, @"Region[0-9](\.|[0-9]\.|[0-9][0-9]\.)"))
                    continue;

                // ** Read JSON directly from a file
                try
                {
                    string jsonString = File.ReadAllText(path);

                    // Each region is kept as a raw key/object map; its "quests" entry is
                    // deserialized again later in TestRegionFiles.
                    Dictionary<string, object> valuesFromDocument = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonString);

                    // The key is the text before the first '.', e.g. ".../Region12.bytes" becomes
                    // "Region12". Splitting on '/' only assumes forward-slash paths. A repeated
                    // key makes Add throw, and that is reported as a read error.
                    string[] pathSplit = path.Split('/');
                    string fileName = pathSplit[pathSplit.Length - 1];
                    pathSplit = fileName.Split('.');
                    fileName = pathSplit[0];

                    _regionData.Add(fileName, valuesFromDocument);
                }
                catch (Exception e)
                {
                    // Region read warnings are kept apart and copied into the total list by
                    // AllFilesUnitTest on every run.
                    _regionWarningList.Add("Error reading region file " + e);
                }

            }

            // An empty folder is reported by AllFilesUnitTest, which checks _regionData itself.
        }


        /// <summary>
        /// Tests each region to validate that they contain the items they require to complete. It only checks the minimum level reward
        /// that is in each region.
        /// </summary>
        private void TestRegionFiles()
        {
            //no region data was found 
            if (_regionData.Count == 0)
            {
                _totalWarningList.Add("Cannot run region file test, no region files found");
                return;
            }

            // Regions are looked up by the keys "Region1" up to "Region(Count)", so with 5
            // region files, Region1 to Region5 are tested. Any gap in the numbering throws inside
            // the try and is reported per index.
            for (int i = 1; i <= _regionData.Count; i++)
            {
                try
                {
                    //gets regions then finds level quests in it 
                    Dictionary<string, object> regionId = _regionData["Region" + i];

                    //parses and gets all quest data
                    Dictionary<string, object> quests =
                        JsonConvert.DeserializeObject<Dictionary<string, object>>(regionId["quests"].ToString());

                    //deserialize all the quests to check against region requirements
                    foreach (KeyValuePair<string, object> kvp in quests)
                    {
                        if (kvp.Value != null)
                        {
                            // Required amounts are summed per item for a single quest only; a new
                            // dictionary is made for each quest.
                            Dictionary<string, int> dictionaryToTest = new Dictionary<string, int>();

                            //turns object into a quest
                            Quest quest = JsonConvert.DeserializeObject<Quest>(kvp.Value.ToString());

                            if (quest.requiredItemsList != null)
                            {
                                foreach (KeyValuePair<string, int> itemKvp in quest.requiredItemsList)
                                {
                                    //adds it to the dictionary for 
                                    if (dictionaryToTest.ContainsKey(itemKvp.Key))
                                    {
                                        int intToAdd;
                                        dictionaryToTest.TryGetValue(itemKvp.Key, out intToAdd);
                                        // Add on a key that already exists throws, so a repeated
                                        // key lands in the catch below and the rest of that region
                                        // is skipped. A Dictionary<string,int> from JSON normally
                                        // holds unique keys, so this branch is rarely reached.
                                        dictionaryToTest.Add(itemKvp.Key, intToAdd + itemKvp.Value);
                                    }
                                    else
                                        dictionaryToTest.Add(itemKvp.Key, itemKvp.Value);
                                }

                                //assign quest requirements to list
                                //test quest level requirements
                                EconomyData regionEconomy = _economyDataDictionary["region_" + i + "_economy.json"];

                                //test all requirements against level rewards
                                foreach (KeyValuePair<string, int> dtt in dictionaryToTest)
                                {
                                    int totalCount = 0;

                                    // Every level reward bundle in the region economy counts
                                    // toward the total, whatever level it belongs to. For example,
                                    // two bundles giving 3 and 4 of an item cover a requirement of
                                    // up to 7.
                                    foreach (KeyValuePair<string, BundleDescriptor> bundleKvp in regionEconomy.levelRewardBundles)
                                    {
                                        int itemCount;
                                        // ** Try to get the value in the bundle of the level rewards by the item it's searching 
                                        // for. If it can't find it, then it throws a warning.
                                        if (bundleKvp.Value.reward.TryGetValue(dtt.Key, out itemCount))
                                        {
                                            totalCount += itemCount;
                                        }
                                    }

                                    //quest cannot be completed
                                    if (totalCount < dtt.Value)
                                        _totalWarningList.Add("Region " + i + " " + kvp.Key + " cannot be completed because " + dtt.Key + " requires " + dtt.Value + " and " + totalCount + " are given out.");
                                }
                            }

                        }

                    }

                }
                catch (Exception e)
                {
                    // One failure stops that whole region, but the loop goes on with the next
                    // index.
                    _totalWarningList.Add("\nCouldn't get region data " + e);
                }
            }
        }

        /// <summary>
        /// Keeps all the current data a in a dictionary. This call is in EconomyEditor
        /// </summary>
        public void AddEconomyData(string fileName, EconomyData data)
        {
            if (_economyDataDictionary == null)
                _economyDataDictionary = new Dictionary<string, EconomyData>();

            // Add throws on a file name that is already present, so each file can only be
            // registered once per instance.
            _economyDataDictionary.Add(fileName, data);
        }

        /// <summary>
        /// From the current economy file, save it to disk. This function is called from the MainMenuManager
        /// It is still run every save, it checks against all files, including ones that you may not be attempting to save
        /// This is called from the UpdateEconomyData function in EconomyEditor
        /// </summary>
        public List<string> AllFilesUnitTest()
        {
            // Both lists are reset here. Warnings from AssignRegionFilePath are kept apart and
            // copied in after the reset.
            ResetTotalWarningList();
            ResetWarningList();

            if (_regionWarningList != null)
                _totalWarningList.AddRange(_regionWarningList);

            // Bundle names are collected fresh for every full run and shared by all files in it.
            _bundleNames = new List<string>();

            //all files added after it saves the region files
            foreach (KeyValuePair<string, EconomyData> kvp in _economyDataDictionary)
            {
                //run all checks on that file
                foreach (string warning in FileUnitTest(kvp.Key, kvp.Value))
                {
                    _totalWarningList.Add(warning);
                }
            }

            //tests region files against level rewards
            if (_regionData.Count != 0)
                TestRegionFiles();
            else
                _totalWarningList.Add("No region files found at " + _regionFilePath);

            //save all files if there are no errors
            if (_totalWarningList.Count < 1)
            {
                // Saving is all-or-nothing: a single warning from any file or region stops every
                // file from being written.
                foreach (KeyValuePair<string, EconomyData> kvp in _economyDataDictionary)
                {
                    SaveEconomyData(kvp.Key, kvp.Value);
                }
            }

            return _totalWarningList;
        }

        /// <summary>
        /// Checks item tags for warnings
        /// </summary>
        public void CheckItemTagsForWarnings(string fileName)
        {
            if (_currentFileData.itemTags != null)
            {
                foreach (KeyValuePair<string, List<string>> itemTag in _currentFileData.itemTags)
                {
                    // Because of the order of the || checks, a null key would hit the string
                    // comparisons first; == on strings handles null without throwing. Dictionary
                    // keys cannot be null in any case.
                    if (itemTag.Key == string.Empty || itemTag.Key == " " || itemTag.Key == null)
                        _warningList.Add(fileName + ": an item has an invalid name");
                    else if (itemTag.Key.Contains(" "))
                        _warningList.Add(fileName + ": item " + itemTag.Key + " contains a space, please fix");


                    // An item with no tag list or an empty one gets a single warning, and its tags
                    // are not checked further.
                    if (itemTag.Value == null || itemTag.Value.Count < 1)
                        _warningList.Add(fileName + ": item " + itemTag.Key + " needs tags");
                    else
                    {
                        foreach (string tag in itemTag.Value)
                        {
                            if (!_validItemTags.Contains(tag))
                                _warningList.Add(fileName + ": " + itemTag.Key + " item has an invalid tag: " + tag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks exchange rate for warnings
        /// </summary>
        public void ExchangeRateCheck(string fileName)
        {
            if (_currentFileData.exchangeRates != null)
            {
                foreach (KeyValuePair<string, int> exchangeRate in _currentFileData.exchangeRates)
                {
                    if (exchangeRate.Key == string.Empty || exchangeRate.Key == " " || exchangeRate.Key == null)
                        _warningList.Add(fileName + ": exchange rate " + exchangeRate.Key + " requires a valid name");
                    else if (exchangeRate.Key.Contains(" "))
                        _warningList.Add(fileName + ": exchange rate " + exchangeRate.Key + " contains a space, please fix");

                    // Rates must be at least 1; zero and negative values are both flagged.
                    if (exchangeRate.Value < 1)
                        _warningList.Add(fileName + ": Exchange rate " + exchangeRate.Key + " needs a rate");

                    // Only the itemTags of this same file count here. If itemTags is null while
                    // exchangeRates is not, this line throws.
                    if (!_currentFileData.itemTags.ContainsKey(exchangeRate.Key))
                        _warningList.Add(fileName + ": Exchange rate " + exchangeRate.Key + " exists but the item does not.");
                }
            }
        }

        /// <summary>
        /// Checks all the bundles for warnings
        /// </summary>
        public void CheckBundlesForWarnings(string fileName)
        {
            if (_currentFileData.buildableBundles != null)
                CheckBuildableBundles(fileName);

            if (_currentFileData.inGameBundles != null)
                CheckInGameBundles(fileName);

            if (_currentFileData.loginBonusBundles != null)
                CheckLoginBundles(fileName);

            if (_currentFileData.levelRewardBundles != null)
                CheckLevelRewardBundles(fileName);

            if (_currentFileData.questRewardBundles != null)
                CheckQuestRewardBundles(fileName);

            if (_currentFileData.iapBundles != null)
                CheckIapBundles(fileName);

            if (_currentFileData.dailySpinBundles != null)
                CheckDailySpinBundles(fileName);

        }

        private void CheckBuildableBundles(string fileName)
        {
            // Ordering matters: if the universal checks found a structural problem (missing cost
            // or reward, mixed reward types), the cost and reward are skipped, so the loops below
            // can assume both are non-null.
            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.buildableBundles)
            {
                //universal checks
                if (UniversalBundleChecks(fileName, kvp, RewardType.reward, true))
                    continue;

                bool foundBuildable = false;

                //warnings specific to buildables. Checking every cost against exchange rates
                foreach (KeyValuePair<string, int> entry in kvp.Value.cost)
                {
                    // This check runs once per cost entry, so a missing exchangeRates map produces
                    // one identical warning per cost item.
                    if (_currentFileData.exchangeRates == null)
                        _warningList.Add(fileName + ": exchangeRates does not contain any values, will not be able to exchange hard currency for buildables.");
                    else if (!_currentFileData.exchangeRates.ContainsKey(entry.Key))
                        _warningList.Add(fileName + ": exchangeRates does not contain a value for " + kvp.Key + "'s " + entry.Key + " cost.");

                    // Any cost key that contains "PIECE" must be supplied in sufficient number by
                    // the level rewards of this same file.
                    if (entry.Key.Contains("PIECE"))
                        CheckIfLevelsContainEnoughPieces(fileName, kvp.Key, entry, _currentFileData);
                }

                foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                {
                    //reward bundles must have more than one value in it to be unlocked through exchanges
                    if (entry.Value < 1)
                        _warningList.Add(fileName + ": " + entry.Key + " in " + kvp.Key + " needs to be assigned a value");

                    List<string> tags = new List<string>();

                    //check the entry against the item tags
                    if (_currentFileData.itemTags.TryGetValue(entry.Key, out tags))
                    {
                        foreach (string tag in tags)
                        {
                            if (tag == "BUILDABLE")
                            {
                                foundBuildable = true;
                                break;
                            }
                        }
                    }
                }

                if (!foundBuildable)
                    _warningList.Add(fileName + ": " + kvp.Key + " requires a buildable piece in its rewards or it cannot find the buildable in the itemTags.");
            }
        }

        private void CheckInGameBundles(string fileName)
        {
            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.inGameBundles)
            {
                //universal check
                UniversalBundleChecks(fileName, kvp, RewardType.weightedReward, true);

                //juicy specific
                if (kvp.Value.reward != null)
                {
                    foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                    {
                        if (!VerifyItemHasTag(entry.Key, "TRANSACTION_REWARD"))
                            _warningList.Add(fileName + ": " + kvp.Key + "'s reward of " + entry.Key + " is invalid because the item is not marked as a TRANSACTION_REWARD");
                    }
                }
                else if (kvp.Value.rewardMap != null)
                {
                    // CheckMapValues also runs inside UniversalBundleChecks for weightedReward, so
                    // map problems are reported twice.
                    CheckMapValues(fileName, kvp);

                    foreach (KeyValuePair<string, string> entry in kvp.Value.rewardMap)
                    {
                        if (!VerifyItemHasTag(entry.Key, "TRANSACTION_REWARD"))
                            _warningList.Add(fileName + ": " + kvp.Key + "'s reward of " + entry.Key + " is invalid because the item is not marked as a TRANSACTION_REWARD");
                    }
                }
                else if (kvp.Value.rewardTable != null)
                    _warningList.Add(fileName + ": " + kvp.Key + " should not have a reward table");
            }
        }

        private void CheckLoginBundles(string fileName)
        {
            // Any loginBonusBundles object that is not null is flagged, even an empty one.
            _warningList.Add(fileName + ": loginBonusBundles should not have anything in them. They are defunct.");
        }

        private void CheckLevelRewardBundles(string fileName)
        {
            //checks to double to make sure there are three per level
            List<string> levels = new List<string>();

            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.levelRewardBundles)
            {
                if (UniversalBundleChecks(fileName, kvp, RewardType.reward, false))
                    continue;

                //level reward bundle is an exception because PLAYER_INIT_BUNDLE does not conform with the reward bundle naming structure
                if (kvp.Key == "PLAYER_INIT_BUNDLE")
                    continue;

                foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                {
                    if (!VerifyItemHasTag(entry.Key, "LEVEL_REWARD"))
                        _warningList.Add(fileName + ": " + kvp.Key + "'s reward of " + entry.Key + " is invalid because the item is not marked as a LEVEL_REWARD");
                }

                // ** Made "EVENT_LEVEL_REWARD_" generic for all events
                if (!kvp.Key.StartsWith("LEVEL_REWARD_") && !kvp.Key.StartsWith("EVENT_LEVEL_REWARD_"))
                    _warningList.Add(fileName + ": " + kvp.Key + " does not conform with level reward bundle naming convention");

                else
                {
                    // The key is split on '_', so "LEVEL_REWARD_5_2" gives
                    // ["LEVEL","REWARD","5","2"]: index 2 is the level and index 3 the difficulty.
                    // An EVENT_ prefix adds one more part, so event keys never have exactly four
                    // parts.
                    string[] splitLevelRewards = kvp.Key.Split('_');

                    // Keys with more than four parts are not flagged and not counted, so event
                    // bundles skip the level and difficulty checks.
                    if (splitLevelRewards.Length < 4)
                        _warningList.Add(fileName + ": " + kvp.Key + " does not conform with level reward bundle naming convention");

                    if (splitLevelRewards.Length == 4)
                    {
                        //if an event reward bundle
                        if (!levels.Contains(splitLevelRewards[2]))
                            levels.Add(splitLevelRewards[2]);

                        int difficulty;

                        // When parsing fails, difficulty becomes 0, so the range check below flags
                        // the same key a second time.
                        if (!Int32.TryParse(splitLevelRewards[3], out difficulty))
                            _warningList.Add(fileName + ": " + kvp.Key + " cannot int parse level difficulty: " + splitLevelRewards[3]);

                        if (difficulty > 3 || difficulty < 1)
                            _warningList.Add(fileName + ": " + kvp.Key + " has a level difficulty greater than 3 or less than 1");
                    }
                }
            }

            // Every level that was seen must have difficulties 1, 2 and 3, e.g. level "5" needs
            // LEVEL_REWARD_5_1 through LEVEL_REWARD_5_3.
            foreach (string levelName in levels)
            {
                //needs to have 3 in the proper order
                for (int i = 1; i <= 3; i++)
                {
                    string s = string.Format("LEVEL_REWARD_{0}_{1}", levelName, i);

                    if (!_currentFileData.levelRewardBundles.ContainsKey(s))
                    {
                        string warning = fileName + ": " + s + " is missing in level reward bundles. Please have 3 for each level";

                        _warningList.Add(warning);
                    }
                }
            }
        }

        private void CheckQuestRewardBundles(string fileName)
        {
            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.questRewardBundles)
            {
                if (UniversalBundleChecks(fileName, kvp, RewardType.reward, false))
                    continue;

                foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                {
                    if (!VerifyItemHasTag(entry.Key, "QUEST_REWARD"))
                        _warningList.Add(fileName + ": " + kvp.Key + "'s reward of " + entry.Key + " is invalid because the item is not marked as a QUEST_REWARD");
                }
            }
        }

        private void CheckIapBundles(string fileName)
        {
            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.iapBundles)
            {
                //universal check
                UniversalBundleChecks(fileName, kvp, RewardType.reward, false);

                //all checks for are in the universal because all reward types can be in the iapBundles
            }
        }

        private void CheckDailySpinBundles(string fileName)
        {
            foreach (KeyValuePair<string, BundleDescriptor> kvp in _currentFileData.dailySpinBundles)
            {
                // A key that contains both "FREE" and "PAID" is treated as free. Keys with neither
                // are not checked at all.
                if (kvp.Key.Contains("FREE"))
                {
                    UniversalBundleChecks(fileName, kvp, RewardType.rewardTable, false);
                }
                else if (kvp.Key.Contains("PAID"))
                {
                    if (UniversalBundleChecks(fileName, kvp, RewardType.rewardTable, true))
                        continue;

                    // When cost is null, the universal check has already returned true and this
                    // line is skipped.
                    foreach (KeyValuePair<string, int> entry in kvp.Value.cost)
                    {
                        if (entry.Key != "HARD_CURRENCY")
                            _warningList.Add(fileName + ": " + kvp.Key + "'s cost contains an item that is not HARD_CURRENCY. Not allowed.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks buildable bundles cost against level rewards to ensure that there are enough given out
        /// </summary>
        private void CheckIfLevelsContainEnoughPieces(string fileName, string bundleName, KeyValuePair<string, int> cost, EconomyData data)
        {
            if (data.levelRewardBundles == null)
            {
                _warningList.Add(fileName + ": There are no level reward bundles");
                return;
            }

            string pieceName = cost.Key;
            int totalPieceAmount = cost.Value;

            int amount = 0;

            // Each occurrence of the piece as a reward key counts as one, whatever amount it
            // carries. A cost of 3 needs the piece in three separate level reward bundles. A cost
            // of 0 or less can never be matched and is always flagged.
            foreach (KeyValuePair<string, BundleDescriptor> kvp in data.levelRewardBundles)
            {
                // A level reward bundle whose reward is null throws here; the universal checks for
                // this file's level rewards run later, in CheckBundlesForWarnings.
                foreach (string s in kvp.Value.reward.Keys)
                {
                    if (s == pieceName)
                    {
                        amount++;

                        // Counting stops at the required amount, so the amount shown in the
                        // warning never goes above the cost.
                        if (amount == totalPieceAmount)
                            break;
                    }
                }

                if (amount == totalPieceAmount)
                    break;
            }

            if (amount != totalPieceAmount)
                _warningList.Add(fileName + ": Buildable bundle " + bundleName + ": " + cost.Key + ", " + totalPieceAmount + " are needed and there are only " + amount + " in the level rewards");
        }

        /// <summary>
        /// Checks against things in the universal, then adds in a check to see if the cost is there where it needs to be.
        /// </summary>
        private bool UniversalBundleChecks(string fileName, KeyValuePair<string, BundleDescriptor> kvp, RewardType rewardType, bool shouldHaveCost)
        {
            bool foundWarning = false;

            //universal
            DoesBundleNameAlreadyExist(kvp.Key, fileName);

            if (kvp.Key == string.Empty || kvp.Key == " " || kvp.Key == null)
                _warningList.Add(fileName + ": a bundle has no name, please check");
            else if (kvp.Key.Contains(" "))
                _warningList.Add(fileName + ": " + kvp.Key + " has a space in the name, please fix");

            // Only a structural problem sets foundWarning, which callers use to skip their own
            // checks. Naming and value warnings are reported but do not set it.
            if (HasMoreThanOneRewardType(kvp.Value))
            {
                _warningList.Add(fileName + ": " + kvp.Key + " has more than one reward type. Please correct this. Only otherReward is allowed as a 2nd type.");
                foundWarning = true;
            }

            if (shouldHaveCost)
            {
                if (kvp.Value.cost == null)
                {
                    _warningList.Add(fileName + ": " + kvp.Key + " should have a cost and it does not.");
                    foundWarning = true;
                }
                else
                {
                    foreach (KeyValuePair<string, int> entry in kvp.Value.cost)
                    {
                        CheckIfGreaterThanOne(fileName, entry, kvp);
                        CheckThatItemExists(fileName, entry.Key);
                    }
                }

            }
            else if (kvp.Value.cost != null)
            {
                _warningList.Add(fileName + ": " + kvp.Key + " has a cost and it should not.");
                foundWarning = true;
            }

            // RewardType.map is never passed in by the callers shown, so only reward, rewardTable
            // and weightedReward are reached from here.
            switch (rewardType)
            {
                case RewardType.none:

                    if (kvp.Value.reward != null || kvp.Value.rewardMap != null || kvp.Value.rewardTable != null)
                    {
                        _warningList.Add(fileName + ": " + kvp.Key + " has a reward type when it should not");
                        foundWarning = true;
                    }
                    break;

                case RewardType.reward:

                    if (kvp.Value.reward != null)
                    {
                        if (kvp.Value.rewardMap != null || kvp.Value.rewardTable != null)
                        {
                            _warningList.Add(fileName + ": " + kvp.Key + " has an additional reward type that it shouldn't have.");
                            foundWarning = true;
                        }
                        else
                        {
                            foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                            {
                                CheckIfGreaterThanOne(fileName, entry, kvp);
                                CheckThatItemExists(fileName, entry.Key);
                            }
                        }
                    }
                    else
                    {
                        _warningList.Add(fileName + ": " + kvp.Key + " needs a reward type of reward.");
                        foundWarning = true;
                    }

                    break;

                case RewardType.map:

                    if (kvp.Value.rewardMap != null)
                    {
                        if (kvp.Value.reward != null || kvp.Value.rewardTable != null)
                        {
                            _warningList.Add(fileName + ": " + kvp.Key + " has an additional reward type that it shouldn't have.");
                            foundWarning = true;
                        }

                        CheckMapValues(fileName, kvp);
                    }
                    else
                    {
                        _warningList.Add(fileName + ": " + kvp.Key + " needs a reward type of rewardMap.");
                        foundWarning = true;
                    }

                    break;

                case RewardType.rewardTable:

                    if (kvp.Value.rewardTable != null)
                    {
                        if (kvp.Value.rewardMap != null || kvp.Value.reward != null)
                        {
                            _warningList.Add(fileName + ": " + kvp.Key + " has an additional reward type that it shouldn't have.");
                            foundWarning = true;
                        }

                        //these things could have changed though and not be updated by the json
                        CheckTableValues(fileName, kvp.Key, kvp.Value.rewardTable);
                    }
                    else
                    {
                        _warningList.Add(fileName + ": " + kvp.Key + " needs a reward type of rewardTable.");
                        foundWarning = true;
                    }

                    break;

                case RewardType.weightedReward:

                    if (kvp.Value.reward != null)
                    {
                        foreach (KeyValuePair<string, int> entry in kvp.Value.reward)
                        {
                            CheckIfGreaterThanOne(fileName, entry, kvp);
                            CheckThatItemExists(fileName, entry.Key);
                        }
                    }
                    else if (kvp.Value.rewardMap != null)
                    {
                        CheckMapValues(fileName, kvp);
                    }
                    else if (kvp.Value.rewardTable != null)
                    {
                        CheckTableValues(fileName, kvp.Key, kvp.Value.rewardTable);
                    }

                    break;
            }

            int timeInMillis;
            // Only the "unlimitedLivesInMillis" key is checked; other otherReward keys are not
            // validated here.
            if (kvp.Value.otherReward != null && kvp.Value.otherReward.TryGetValue("unlimitedLivesInMillis", out timeInMillis) && timeInMillis < 1)
                _warningList.Add(fileName + ": " + kvp.Key + " has an invalid otherReward value");


            return foundWarning;
        }

        private void CheckMapValues(string fileName, KeyValuePair<string, BundleDescriptor> incomingBundle)
        {
            if (incomingBundle.Value.rewardMap.Count >= 1)
            {
                foreach (KeyValuePair<string, string> kvp in incomingBundle.Value.rewardMap)
                {
                    //check if the item in the deserialized data
                    CheckThatItemExists(fileName, kvp.Key);

                    // A map value is "n" or "min:max", e.g. "5" or "2:8". Here min may equal max,
                    // while CheckTableValues needs min < max.
                    string[] incomingRewardValue = kvp.Value.Split(':');

                    //awful way to do this but whatever
                    if (incomingRewardValue.Length == 1)
                    {
                        int outValue;

                        if (Int32.TryParse(incomingRewardValue[0], out outValue))
                        {
                            if (outValue < 1)
                                _warningList.Add(fileName + ": " + incomingBundle.Key + "'s reward of " + kvp.Key + " is not greater than 0");
                        }
                        else
                        {
                            _warningList.Add(fileName + ": Cannot parse " + incomingBundle.Key + "'s reward of " + kvp.Key);
                        }
                    }
                    else if (incomingRewardValue.Length == 2)
                    {
                        int minValue;
                        int maxValue;

                        // If a "min:max" value fails to parse, no warning is added here.
                        if (Int32.TryParse(incomingRewardValue[0], out minValue) && Int32.TryParse(incomingRewardValue[1], out maxValue))
                        {
                            if (minValue < 1 || maxValue < 1)
                                _warningList.Add(fileName + ": " + incomingBundle.Key + "'s reward of " + kvp.Key + " is not greater than 0");

                            if (minValue > maxValue)
                                _warningList.Add(fileName + ": " + incomingBundle.Key + "'s reward of " + kvp.Key + " has a larger minimun than maximum");
                        }
                    }
                    else
                    {
                        // This warning has no file-name prefix, unlike the others.
                        _warningList.Add(incomingBundle.Key + " has more than 2 values somehow.");
                    }


                }
            }
        }

        /// <summary>
        /// Checks table values
        /// </summary>
        private void CheckTableValues(string fileName, string tableName, List<RewardTable> tableList)
        {
            // i is the 1-based position of the table entry, used only in the empty-map warning.
            int i = 1;
            foreach (RewardTable rwrdTable in tableList)
            {

                // A weight must be between 1 and 10000 inclusive.
                if (rwrdTable.weight < 1 || rwrdTable.weight > 10000)
                {
                    _warningList.Add(fileName + ": " + tableName + " has an invalid weight.");
                }



                if (rwrdTable.otherReward != null)
                {
                    foreach (KeyValuePair<string, int> otherRwrd in rwrdTable.otherReward)
                    {
                        if (otherRwrd.Value < 1)
                            _warningList.Add(fileName + ": " + tableName + " does not have a valid otherReward value");
                    }

                }

                if (rwrdTable.rewardMap == null || rwrdTable.rewardMap.Count < 1)
                {
                    _warningList.Add(fileName + ": " + tableName + " has no values in the reward table's " + i + " reward map.");
                    // The first empty reward map stops the check of every later table entry in
                    // this list.
                    break;
                }

                foreach (KeyValuePair<string, string> itemKvp in rwrdTable.rewardMap)
                {


                    //check if the item in the deserialized data
                    CheckThatItemExists(fileName, itemKvp.Key);

                    int[] value = ReturnRewardInts(itemKvp.Value);

                    if (value == null || value.Length == 0)
                    {
                        _warningList.Add(fileName + ": " + tableName + "'s " + itemKvp.Key.ToString() + " has no reward value");
                    }
                    else if (value.Length == 1)
                    {
                        if (value[0] < 1)
                        {
                            _warningList.Add(fileName + ": " + tableName + "'s " + itemKvp.Key.ToString() + " reward needs a positive value");
                        }
                    }
                    else if (value.Length == 2)
                    {
                        if (value[0] < 1 || value[1] < 1)
                        {
                            _warningList.Add(fileName + ": " + tableName + "'s " + itemKvp.Key.ToString() + "reward needs a positive value");
                            _warningList.Add(value[0] + " isn't positive");
                        }

                        // Table ranges need min strictly below max, so "3:3" is flagged even
                        // though CheckMapValues accepts it.
                        if (value[0] >= value[1])
                        {
                            _warningList.Add(fileName + ": " + tableName + "'s " + itemKvp.Key.ToString() + " reward has a larger minimum than maximum");
                            _warningList.Add(value[0] + " is larger than " + value[1]);
                        }
                    }
                }
                i++;
            }
        }

        public virtual int[] ReturnRewardInts(string rewardString)
        {
            int rewardInt;
            // Each ':'-separated part must parse as an int; one bad part returns null, which the
            // caller also reports as "no reward value". An empty string gives one part that does
            // not parse.
            string[] splitReward = rewardString.Split(':');

            int[] rewardValues = new int[splitReward.Length];

            for (int i = 0; i < splitReward.Length; i++)
            {
                if (Int32.TryParse(splitReward[i], out rewardInt))
                {
                    rewardValues[i] = rewardInt;
                }
                else
                {
                    _warningList.Add("Value in table was not parsed correctly. Please make sure it's an int or was formatted correctly");
                    return null;
                }
            }

            return rewardValues;
        }

        private void CheckIfGreaterThanOne(string fileName, KeyValuePair<string, int> costOrReward, KeyValuePair<string, BundleDescriptor> bundle)
        {
            if (costOrReward.Value < 1)
                _warningList.Add(fileName + ": " + costOrReward.Key + " in " + bundle.Key + " needs to be assigned a value greater than 0");
        }

        /// <summary>
        /// Tell warnings that the item has the tag it needs to be in a reward
        /// </summary>
        private bool VerifyItemHasTag(string item, string itemTagToCheck)
        {
            //find it in currentLoadedEconomy
            if (_currentFileData.itemTags != null && FindTagOnItem(item, itemTagToCheck, _currentFileData.itemTags))
                return true;

            // This is the only place here that needs core and character to be found. If the
            // dictionary has no matching file, the economy stays null and the next line throws.
            FindCoreEconomy();

            //find it in core
            if (FindTagOnItem(item, itemTagToCheck, _coreEconomy.itemTags))
                return true;

            FindCharacterEconomy();

            //find it in character, can't hurt to add
            if (FindTagOnItem(item, itemTagToCheck, _characterEconomy.itemTags))
                return true;

            return false;
        }

        /// <summary>
        /// Returns true if the given itemTag is found on the passed in item in the given itemTags
        /// </summary>
        private bool FindTagOnItem(string item, string itemTag, Dictionary<string, List<string>> itemTags)
        {
            // This is a linear search; it stops at the first key match and returns false if the
            // item lacks the tag, without looking at other sources.
            foreach (KeyValuePair<string, List<string>> kvp in itemTags)
            {
                if (kvp.Key == item)
                {
                    foreach (string s in kvp.Value)
                    {
                        if (s == itemTag)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if that item exists in any itemTags, under any folders
        /// </summary>
        private void CheckThatItemExists(string fileName, string costOrRewardName)
        {
            // Lookups are cached for the lifetime of the instance. A file registered later, or a
            // replaced core or character file, is not picked up.
            if (_coreEconomy == null)
                FindCoreEconomy();

            if (_characterEconomy == null)
                FindCharacterEconomy();


            if (_currentFileData.itemTags != null)
            {
                if (_currentFileData.itemTags.ContainsKey(costOrRewardName))
                {
                    return;
                }
            }

            // Character is searched before core. Both must exist, and so must their itemTags, or
            // these lookups throw.
            if (_characterEconomy.itemTags.ContainsKey(costOrRewardName))
            {
                return;
            }

            if (_coreEconomy.itemTags.ContainsKey(costOrRewardName))
            {
                return;
            }

            _warningList.Add(fileName + ": the item " + costOrRewardName + " in does not exist in any itemTags.");
        }


        /// <summary>
        /// Checks all the economies until it finds the core_economy. Doesn't need to run every time if it is found.
        /// </summary>
        private void FindCoreEconomy()
        {
            if (_coreEconomy != null)
                return;

            string fileName = string.Empty;

            foreach (KeyValuePair<string, EconomyData> kvp in _economyDataDictionary)
            {
                // This is a substring match on the registered key, so the first key containing
                // "core_economy" wins, in dictionary order.
                if (kvp.Key.Contains("core_economy"))
                {
                    fileName = kvp.Key;
                    break;
                }
            }

            // When nothing matched, the empty-string key misses and _coreEconomy is set to null,
            // so the next call searches again.
            _economyDataDictionary.TryGetValue(fileName, out _coreEconomy);
        }

        /// <summary>
        /// Checks all the economies until it finds the character_economy. Doesn't need to run every time if it is found.
        /// </summary>
        private void FindCharacterEconomy()
        {
            if (_characterEconomy != null)
                return;

            string fileName = string.Empty;

            foreach (KeyValuePair<string, EconomyData> kvp in _economyDataDictionary)
            {
                if (kvp.Key.Contains("character_economy"))
                {
                    fileName = kvp.Key;
                    break;
                }
            }

            _economyDataDictionary.TryGetValue(fileName, out _characterEconomy);
        }

        private void DoesBundleNameAlreadyExist(string bundleName, string fileName)
        {
            if (_bundleNames.Contains(bundleName))
                _warningList.Add(fileName + ": " + bundleName + " already exists elsewhere in the economy. Please rename one.");
            else
                _bundleNames.Add(bundleName);
        }

        /// <summary>
        /// Bundles used here can only have one reward mechanic. otherReward is not accounted for.
        /// </summary>
        private bool HasMoreThanOneRewardType(BundleDescriptor b)
        {
            int rewardCount = 0;

            if (b.reward != null)
                rewardCount++;

            if (b.rewardMap != null)
                rewardCount++;

            if (b.rewardTable != null)
                rewardCount++;

            if (rewardCount > 1)
                return true;

            return false;
        }

        /// <summary>
        /// Pass the json here in order to turn it into an EconomySettings economy file, tht can be passed 
        /// around after everything this function checks out all
        /// </summary>
        private EconomyData CreateEconomyData(string inputJson, string fileName)
        {
            EconomyData passedEconomySettings;

            try
            {
                passedEconomySettings = JsonConvert.DeserializeObject<EconomyData>(inputJson);
                // The JsonUtility result is thrown away; the call is kept only so its exceptions
                // also mark the JSON as invalid.
                JsonUtility.FromJson<EconomyData>(inputJson);
            }
            catch (Exception e)
            {
                Debug.Log("Invalid json: " + fileName + " " + e.Message);
                return null;
            }
            if (passedEconomySettings != null)
                return passedEconomySettings;
            else
                return null;
        }

        /// <summary>
        /// The current file name is sent to this and returns an EconomyData
        /// </summary>
        public EconomyData PassEconomyDataFromFileName(string name)
        {
            string path = string.Empty;

            //give path if it's given
            if (name.Contains("/"))
                path = name;
            else if (Application.isEditor)
                path = Application.dataPath + "/Redemption/GameData/S3/Economy/" + name;
            else
                path = Application.dataPath + "/Economy/" + name;

            // A read failure is not caught here and reaches the caller, unlike a parse failure,
            // which returns null.
            string loadedString = File.ReadAllText(path);
            return CreateEconomyData(loadedString, name);
        }

        /// <summary>
        /// Saves the updated json. The file name and path is passed in as fileNameAndPath
        /// </summary>
        public void SaveEconomyData(string fileNameAndPath, EconomyData economyData)
        {
            string filePath = string.Empty;

            // The same path rules as loading must apply, so a file saved by name is written back
            // to the place it was read from.
            if (fileNameAndPath.Contains("/"))
                filePath = fileNameAndPath;
            else if (Application.isEditor)
                filePath = Application.dataPath + "/Redemption/GameData/S3/Economy/" + fileNameAndPath;
            else
                filePath = Application.dataPath + "/Economy/" + fileNameAndPath;

            string outputJson = string.Empty;
            // Null fields are left out of the JSON, so unused reward types do not come back as
            // explicit nulls, which would trip the null checks on reload.
            outputJson = JsonConvert.SerializeObject(economyData, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            File.WriteAllText(filePath, outputJson);
        }
        
    }

    /// <summary>
    /// This holds the fields of a region quest as read from a region file's "quests" JSON; only
    /// requiredItemsList is used in the checks.
    /// </summary>
    public class Quest
    {
        public string localizedTitleKey;
        public string localizedDescriptionKey;
        public Dictionary<string, int> requiredItemsList;
        public string levelMarkerIdsList;
        public int difficulty;
        public int regionId;
        public string questIcon;
        public string pieceName;
        public int dependsOnMarkerId; //Marker ID that must be completed to unlock this quest for progress.
        public string buildableMarkerIdsList;
    }
}
