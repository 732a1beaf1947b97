/*
 * Loads economy JSON files from a folder the user picks, turns the selected one into EconomyData,
 * and builds a scrollable editing UI from it: an item-tag panel, an exchange-rate panel, and one
 * bundle panel per BundleType. OnEnable asks the file browser for a folder. The browser calls
 * GetFileOptions, which fills the dropdown and calls SelectFile. SelectFile reads the chosen file
 * into EditorEconomyData through LoadEconomyFromJson and, for any file but core_economy, also
 * loads core_economy.json into CoreEconomyData. NewBundle and DeleteBundleDescriptor edit the
 * bundle dictionaries by type-name string, and messages gather in _warningList until
 * DisplayWarnings shows them. _economyPath, _files and the dropdown index are shared state that
 * GetFileOptions must set before selecting, testing or creating files.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EconomyEditorUnitTesting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using EvtaTix.LevelEditor;
using EvtaTix.Store;
using UnityEngine;
using UnityEngine.UI;
using Formatting = Newtonsoft.Json.Formatting;

namespace EconomyEditorSpace
{
	/// <summary>
	/// NewBundle, DeleteBundleDescriptor, CheckAndNullifyBundle, SaveCurrentEconomyData and
	/// UnitTestAllFiles reach the data through SingletonGameObject&lt;EconomyEditor&gt;.Instance
	/// rather than this, so they act on whichever object that property returns.
	/// </summary>
	public class EconomyEditor : SingletonGameObject<EconomyEditor>
	{
		/// <summary>
		/// Data of the file selected in FileSelect, replaced on every SelectFile. It is null when
		/// parsing fails. NewBundle and DeleteBundleDescriptor edit it in place, and
		/// SaveCurrentEconomyData writes it back to _fileNameAndPath.
		/// </summary>
		public EconomyData EditorEconomyData;

		//Core data to be used as a comparison point:
		public EconomyData CoreEconomyData;
		/// <summary>
		/// True when the selected file is not core_economy. LoadEconomyFromJson reads it to decide
		/// whether the guild-create and player-init buttons appear; they are shown only while
		/// core_economy itself is open.
		/// </summary>
		public bool ShouldLoadCoreEconomyData;

		/// <summary>
		/// Options hold the file names without extension, in the same order as _files, so
		/// FileSelect.value indexes _files directly.
		/// </summary>
		public Dropdown FileSelect;

		/// <summary>
		/// Full paths of the *.json files found by the last GetFileOptions call.
		/// </summary>
		private List<string> _files;
		/// <summary>
		/// Full path of the file currently shown; SaveCurrentEconomyData overwrites this file.
		/// </summary>
		private string _fileNameAndPath;
		/// <summary>
		/// Last JSON text produced by SaveEconomyData.
		/// </summary>
		private string _newData;

		/// <summary>
		/// Single-message panel used by ShowWarning, separate from the list panel below.
		/// </summary>
		[SerializeField] private GameObject _warningPanel;
		[SerializeField] private Text _warningText;
		[SerializeField] private GameObject _saveWarningPanel;
		[SerializeField] private Transform _saveWarningContent;
		[SerializeField] private GameObject _warningTextPrefab;
		/// <summary>
		/// Messages shown by DisplayWarnings. CreateEconomyData, UnitTestAllFiles and
		/// SelectCommaTestFiles replace it with a new list, while GetFileOptions and SelectFile
		/// only append to it, so older messages can stay until one of the resetting methods runs.
		/// </summary>
		private List<string> _warningList = new List<string>();

		[SerializeField] private GameObject _scrollViewContent;
		[SerializeField] private GameObject _itemPanelPrefab;
		[SerializeField] private GameObject _itemPrefab;

		/// <summary>
		/// Names of InventoryItem.Tag, rebuilt on each load and handed to every Item row.
		/// </summary>
		private List<string> _itemTagList;

		[SerializeField] private GameObject _exchangeRatePanelPrefab;
		/// <summary>
		/// Set on each load that has data, whether or not any exchange rates exist.
		/// </summary>
		public ExchangeRatePanel ExchangeRatePanelRef;
		[SerializeField] private GameObject _exchangeRatePrefab;

		[SerializeField] private GameObject _bundlePanelPrefab;
		[SerializeField] private GameObject _bundlePrefab;
		/// <summary>
		/// LoadEconomyFromJson appends every BundleType name to this list on each load, and nothing
		/// in this class clears it.
		/// </summary>
		[SerializeField] private List<string> _bundleTypeList;

		/// <summary>
		/// Bundle panels created for each BundleType on the last load; NewBundle instantiates new
		/// rows under these, so they must be set by a load before bundles are added.
		/// </summary>
		private GameObject BuildablePanelParent;
		private GameObject InGamePanelParent;
		private GameObject LoginBonusPanelParent;
		private GameObject LevelRewardPanelParent;
		private GameObject QuestRewardPanelParent;
		private GameObject GuildRewardPanelParent;
		private GameObject IapPanelParent;
		private GameObject DailySpinRewardPanelParent;

		public List<string> OtherRewardOptions;
		
		[SerializeField]
		private InputField _newFileNameInput;
		
		/// <summary>
		/// LoadEconomyFromJson creates panels in the order Enum.GetNames returns these members, and
		/// it switches on their names as strings. NewBundle, DeleteBundleDescriptor and
		/// CheckAndNullifyBundle take the same strings, so renaming a member also means changing
		/// every matching case label.
		/// </summary>
		public enum BundleType
		{
			BUILDABLE,
			IN_GAME,
			LOGIN_BONUS,
			LEVEL_REWARD,
			QUEST_REWARD,
			GUILD_REWARD,
			IAP,
			DAILYSPIN_REWARD
		}

		/// <summary>
		/// Taken from FileBrowserController.Instance in Awake.
		/// </summary>
		private FileBrowserController _fileBrowser;

		//Pathing for reading the jsons
		private string _economyPath;
		
		/// <summary>
		/// Unity runs Awake before OnEnable on the same object, so _fileBrowser is ready when
		/// OnEnable calls GetFolderPath.
		/// </summary>
		private void Awake()
		{
			//Get the file browser to grab the economy path:
			_fileBrowser = FileBrowserController.Instance;
		}

		/// <summary>
		/// The folder is asked for again every time the editor object is enabled.
		/// </summary>
		void OnEnable()
		{
			GetFolderPath();
		}

		/// <summary>
		/// Destroys the UI built from the loaded file and empties the dropdown. EditorEconomyData,
		/// _files and _economyPath keep their values.
		/// </summary>
		public void CloseEconomyEditor()
		{
			//Close the file browser:
			_fileBrowser.CloseBrowser();

			
			//Clear the scroll view:
			foreach (Transform ui in _scrollViewContent.transform)
			{
				// Unity's Destroy takes effect at the end of the frame, so the children are still
				// present during the rest of this call.
				Destroy(ui.gameObject);
			}

			//Clear the drop down of options:
			FileSelect.ClearOptions();
		}

		/// <summary>
		/// Parses inputJson with Json.NET and, on success, returns the result, which can be null.
		/// The JsonUtility call sits inside the same try and its result is not kept, so an
		/// exception from either parser sends the text down the failure path. On failure the
		/// warning list is replaced with the file's trailing-comma hits plus the exception message,
		/// the list is shown, and null is returned. Callers therefore get null rather than an
		/// exception for bad JSON.
		/// </summary>
		private EconomyData CreateEconomyData(string inputJson, string fileName)
		{
			EconomyData jsonLoadEconomyData;
			try
			{
				jsonLoadEconomyData = JsonConvert.DeserializeObject<EconomyData>(inputJson);
				JsonUtility.FromJson<EconomyData>(inputJson);
			}
			catch(Exception e)
			{
				_warningList = new List<string>();
				// Path.Combine returns the second argument unchanged when it is already a rooted
				// path, so this works both for bare names and for the full paths that SelectFile
				// passes.
				TrailingCommaTest(System.IO.Path.Combine(_economyPath, fileName));
				_warningList.Add("Invalid json: " + fileName + " " + e.Message);
				DisplayWarnings();
				return null;
			}

			if (jsonLoadEconomyData != null)
			{
				return jsonLoadEconomyData;
			}

			return null;
		}

		/// <summary>
		/// Clears the path, then opens the browser with GetFileOptions as its callback. If the
		/// browser is already open it returns with _economyPath left empty.
		/// </summary>
		public void GetFolderPath()
		{
			//Reset the economy path
			_economyPath = string.Empty;

			//cancel if the browser is open:
			if (_fileBrowser.IsBrowserOpen)
				return;

			_fileBrowser.OpenSelectionBrowser(GetFileOptions, true);
		}

		/// <summary>
		/// Browser callback. Stores the folder and lists its *.json files, in the order
		/// Directory.GetFiles returns them, as full paths in _files and as names without extension
		/// in the dropdown. It then loads index 0. For example, a folder with core_economy.json and
		/// eu.json gives the options "core_economy" and "eu".
		/// </summary>
		public void GetFileOptions(string path)
		{
			_economyPath = path;

			_files = new List<string>();
			var files = System.IO.Directory.GetFiles(_economyPath, "*.json");
			foreach (string file in files)
			{
				_files.Add(file);
			}
			
			List<string> pathlessFiles = new List<string>();
			foreach (var file in _files)
			{
				pathlessFiles.Add(System.IO.Path.GetFileNameWithoutExtension(file));
			}
			
			FileSelect.ClearOptions();
			FileSelect.AddOptions(pathlessFiles);
			FileSelect.value = 0;

			// An empty folder makes _files[0] in SelectFile throw, and a file that cannot be read
			// also throws; both end up here as a warning instead of stopping the callback.
			try
			{
				SelectFile();
			}
			catch (Exception e)
			{
				_warningList.Add("Could not load " + _economyPath + ": " + e.Message);
				DisplayWarnings();
			}
		}

		/// <summary>
		/// Clears the old UI, loads the dropdown's current file into EditorEconomyData and rebuilds
		/// the panels. For any file other than core_economy it also loads CoreEconomyData for
		/// comparison.
		/// </summary>
		public void SelectFile()
		{
			foreach (Transform child in _scrollViewContent.transform)
			{
				Destroy(child.gameObject);
			}

            _fileNameAndPath = _files[FileSelect.value];
            // This read is outside the try, so a missing or unreadable file propagates to the
            // caller; GetFileOptions catches it.
            var data = System.IO.File.ReadAllText(_files[FileSelect.value]);
            // The flag must be set before LoadEconomyFromJson, because the IN_GAME and
            // LEVEL_REWARD panels read it while they are built.
            ShouldLoadCoreEconomyData = FileSelect.captionText.text != "core_economy";
			// CreateEconomyData already turns parse errors into a null result, so this catch sees
			// exceptions raised while the UI is being built.
			try
			{
				LoadEconomyFromJson(data, _files[FileSelect.value]);
			}
			catch(Exception e)
			{
				_warningList.Add(_fileNameAndPath + ": invalid json, couldn't load from selected file. " + e);
				DisplayWarnings();
				return;
			}

			if (FileSelect.captionText.text != "core_economy")
			{
				ShouldLoadCoreEconomyData = true;
				try
				{
					LoadCoreEconomyFromJson();
				}
				catch (Exception e)
				{
					_warningList.Add("Couldn't load the core economy file. " + e);
					DisplayWarnings();
				}
			}
			else
			{
				ShouldLoadCoreEconomyData = false;
			}
		}

		/// <summary>
		/// A name containing '/' is used as a path as it stands; any other name is joined to
		/// _economyPath with '/'. For example, "eu.json" with path "C:\econ" reads
		/// "C:\econ/eu.json". A name that contains only backslashes is treated as a bare name.
		/// Returns null on invalid JSON, and in that case CreateEconomyData has already replaced
		/// _warningList.
		/// </summary>
		public EconomyData PassEconomyDataFromFileName(string name)
		{
			string namePath = string.Empty;

			if (name.Contains("/"))
			{
				namePath = name;
			}
			else
			{
				namePath = _economyPath + "/" + name;
			}

			var data = System.IO.File.ReadAllText(namePath);
			return CreateEconomyData(data, name);
		}

		/// <summary>
		/// Always reads core_economy.json from the current folder. If that file is missing,
		/// File.ReadAllText throws, and SelectFile catches it.
		/// </summary>
		public void LoadCoreEconomyFromJson()
		{
			var data = System.IO.File.ReadAllText(_economyPath + "/core_economy.json");
			CoreEconomyData = CreateEconomyData(data, "core_economy.json");
		}

		/// <summary>
		/// Builds the scroll view in a fixed order: the item panel, then the exchange-rate panel,
		/// then one bundle panel per BundleType. The name argument is only used in warnings. When
		/// parsing gives null, the else branch builds the same empty panels so that the PanelParent
		/// fields are still set.
		/// </summary>
		public void LoadEconomyFromJson(string inputJson, string name)
		{
			EditorEconomyData = CreateEconomyData(inputJson, name);
			
			_itemTagList = new List<string>();

			if ((EditorEconomyData != null) && !string.IsNullOrEmpty(EditorEconomyData.ToString()))
			{
				var tagValues = Enum.GetNames(typeof(InventoryItem.Tag));
				
				foreach (var tagValue in tagValues)
				{
					_itemTagList.Add(tagValue);
				}

				// The item panel is always created; rows are added only when itemTags has entries.
				GameObject itemPanel = Instantiate(_itemPanelPrefab, _scrollViewContent.transform) as GameObject;

				if (EditorEconomyData.itemTags != null && EditorEconomyData.itemTags.Count > 0)
				{
					foreach (KeyValuePair<string, List<string>> itemEntry in EditorEconomyData.itemTags)
					{
						GameObject newItem = Instantiate(_itemPrefab, itemPanel.transform) as GameObject;
						newItem.GetComponent<Item>().PassInfo(itemEntry, _itemTagList);
					}
					// Called only after every row exists, and only when at least one row was
					// added.
					itemPanel.GetComponent<ItemPanel>().SetNewItemUiToLast();
				}

				// Each of the three branches creates an exchange-rate panel and sets
				// ExchangeRatePanelRef, so NewBundle-style editors can rely on it after a load.
				// Rows are added only when there is at least one rate.
				if (EditorEconomyData.exchangeRates != null)
				{
					if (EditorEconomyData.exchangeRates.Count >= 1)
					{
						GameObject exchangeRatePanel =
							Instantiate(_exchangeRatePanelPrefab, _scrollViewContent.transform) as GameObject;

						ExchangeRatePanelRef = exchangeRatePanel.GetComponent<ExchangeRatePanel>();
						
						foreach (KeyValuePair<string, int> rateEntry in EditorEconomyData.exchangeRates)
						{
							GameObject newRate = Instantiate(_exchangeRatePrefab, exchangeRatePanel.GetComponent<ExchangeRatePanel>().ContentTransform) as GameObject;
							newRate.GetComponent<ExchangeRate>().PassInfo(rateEntry.Key, rateEntry.Value);
						}

						// Runs once, after every rate row has been added under ContentTransform.
						ExchangeRatePanelRef.RefreshItems();
					}
					else
					{
						GameObject exchangeRatePanel =
							Instantiate(_exchangeRatePanelPrefab, _scrollViewContent.transform) as GameObject;

						ExchangeRatePanelRef = exchangeRatePanel.GetComponent<ExchangeRatePanel>();
					}
				}

				else
				{
					GameObject exchangeRatePanel =
						Instantiate(_exchangeRatePanelPrefab, _scrollViewContent.transform) as GameObject;

					ExchangeRatePanelRef = exchangeRatePanel.GetComponent<ExchangeRatePanel>();
				}
				
				//Get the bundle descriptor types from game enum
				var typeValues = Enum.GetNames(typeof(BundleType));
				foreach (var typeValue in typeValues)
				{
					// Each iteration creates the panel, stores it in the matching PanelParent
					// field, and fills it from the dictionary that has the same type name.
					_bundleTypeList.Add(typeValue);

					var newBundlePanel = Instantiate(_bundlePanelPrefab, _scrollViewContent.transform) as GameObject;
					var bundlePanel = newBundlePanel.GetComponent<BundlePanel>();
					bundlePanel.Init(typeValue);

					switch (typeValue)
					{
						case "BUILDABLE":
							BuildablePanelParent = newBundlePanel;
							if(EditorEconomyData.buildableBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> buildableEntry in EditorEconomyData.buildableBundles)
								{
									//Create a new bundle for each entry
									GameObject newBuildableBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject;
									// The two bool flags follow a fixed pattern that NewBundle
									// repeats: LEVEL_REWARD, QUEST_REWARD and IAP rows pass false
									// first, the IN_GAME GUILD_CREATE row passes false second, and
									// every other row passes true, true.
									newBuildableBundle.GetComponent<Bundle>().PassInfo(buildableEntry.Key, buildableEntry.Value, bundlePanel, true, true);
								}
							}
							break;
						case "IN_GAME":
							InGamePanelParent = newBundlePanel;
							// The guild-create button is offered only while core_economy itself is
							// loaded.
							if (!ShouldLoadCoreEconomyData)
							{
								bundlePanel.ShowGuildCreateButton();
							}
							if(EditorEconomyData.inGameBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> inGameEntry in EditorEconomyData.inGameBundles)
								{
									GameObject newInGameBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 
									if (inGameEntry.Key == "GUILD_CREATE")
									{
										newInGameBundle.GetComponent<Bundle>().PassInfo(inGameEntry.Key, inGameEntry.Value, bundlePanel, true, false);
									}
									else
									{
										newInGameBundle.GetComponent<Bundle>().PassInfo(inGameEntry.Key, inGameEntry.Value, bundlePanel, true, true);

									}
								}
							}
							break;
						case "LOGIN_BONUS":
							LoginBonusPanelParent = newBundlePanel;
							if(EditorEconomyData.loginBonusBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> loginEntry in EditorEconomyData.loginBonusBundles)
								{
									GameObject newLoginBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 	
									newLoginBundle.GetComponent<Bundle>().PassInfo(loginEntry.Key, loginEntry.Value, bundlePanel, true, true);
								}
							}
							break;
						case "LEVEL_REWARD":
							LevelRewardPanelParent = newBundlePanel;
							// The level-reward button is shown for every file; the player-init
							// button only for core_economy.
							bundlePanel.ShowLevelRewardBundleButton();
							if (!ShouldLoadCoreEconomyData)
							{
								bundlePanel.ShowPlayerInitButton();
							}
							if(EditorEconomyData.levelRewardBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> lrEntry in EditorEconomyData.levelRewardBundles)
								{
									GameObject newLrBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 	
									newLrBundle.GetComponent<Bundle>().PassInfo(lrEntry.Key, lrEntry.Value, bundlePanel, false, true);
								}
							}
							break;
						case "QUEST_REWARD":
							QuestRewardPanelParent = newBundlePanel;
							if(EditorEconomyData.questRewardBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> questEntry in EditorEconomyData.questRewardBundles)
								{
									GameObject newQuestBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 	
									newQuestBundle.GetComponent<Bundle>().PassInfo(questEntry.Key, questEntry.Value, bundlePanel, false, true);
								}
							}
							break;
						case "GUILD_REWARD":
							GuildRewardPanelParent = newBundlePanel;
							if(EditorEconomyData.guildRewardBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> guildEntry in EditorEconomyData.guildRewardBundles)
								{
									GameObject newGuildBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 	
									newGuildBundle.GetComponent<Bundle>().PassInfo(guildEntry.Key, guildEntry.Value, bundlePanel, true, true);
								}
							}
							break;
						case "IAP":
							IapPanelParent = newBundlePanel;
							if(EditorEconomyData.iapBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> iapEntry in EditorEconomyData.iapBundles)
								{
									GameObject newIAPBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 
									newIAPBundle.GetComponent<Bundle>().PassInfo(iapEntry.Key, iapEntry.Value, bundlePanel, false, true);
								}
							}
							break;
						case "DAILYSPIN_REWARD":
							DailySpinRewardPanelParent = newBundlePanel;
							if(EditorEconomyData.dailySpinBundles != null)
							{
								foreach(KeyValuePair<string, BundleDescriptor> dailySpinEntry in EditorEconomyData.dailySpinBundles)
								{
									GameObject newDailySpinBundle = Instantiate(_bundlePrefab, bundlePanel.ContentTransform) as GameObject; 	
									newDailySpinBundle.GetComponent<Bundle>().PassInfo(dailySpinEntry.Key, dailySpinEntry.Value, bundlePanel, true, true);
								}
							}
							break;
						default:
							// Reached only if BundleType gains a member that has no case here.
							Debug.Log("Something went wrong loading bundle UI");
							break;
					}
				}
			}
			else
			{
				// With no data, empty panels are still built so the layout matches a loaded file,
				// and the PanelParent fields are pointed at them.
				Instantiate(_itemPanelPrefab, _scrollViewContent.transform);
				
				// This branch does not reassign ExchangeRatePanelRef.
				Instantiate(_exchangeRatePanelPrefab, _scrollViewContent.transform);
				
				//Get the bundle descriptor types from game enum
				var typeValues = Enum.GetNames(typeof(BundleType));
				foreach (var typeValue in typeValues)
				{
					_bundleTypeList.Add(typeValue);

					var newBundlePanel = Instantiate(_bundlePanelPrefab, _scrollViewContent.transform) as GameObject;
					var bundlePanel = newBundlePanel.GetComponent<BundlePanel>();
					bundlePanel.Init(typeValue);

					switch (typeValue)
					{
						case "BUILDABLE": BuildablePanelParent = newBundlePanel; break;
						case "IN_GAME": InGamePanelParent = newBundlePanel; break;
						case "LOGIN_BONUS": LoginBonusPanelParent = newBundlePanel; break;
						case "LEVEL_REWARD": LevelRewardPanelParent = newBundlePanel; break;
						case "QUEST_REWARD": QuestRewardPanelParent = newBundlePanel; break;
						case "GUILD_REWARD": GuildRewardPanelParent = newBundlePanel; break;
						case "IAP": IapPanelParent = newBundlePanel; break;
						case "DAILYSPIN_REWARD": DailySpinRewardPanelParent = newBundlePanel; break;
					}
				}
			}
		}

        /// <summary>
        /// Adds bundleDesc under bundleName to the dictionary that matches bundleType, creating
        /// that dictionary if it is null, and then adds a UI row under the panel stored by the last
        /// load. A name already present leaves correctBundlePanel null, so neither the data nor the
        /// UI changes; an unknown type only logs. EditorEconomyData must be non-null. For example,
        /// NewBundle("IAP", "starter", d) with iapBundles null creates {starter: d} and a row under
        /// IapPanelParent with flags false, true.
        /// </summary>
        public void NewBundle(string bundleType, string bundleName, BundleDescriptor bundleDesc)
        {
	        GameObject correctBundlePanel = null;
	        switch (bundleType)
	        {
		        case "BUILDABLE":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = BuildablePanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = BuildablePanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "IN_GAME":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = InGamePanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = InGamePanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "LOGIN_BONUS":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = LoginBonusPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = LoginBonusPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "LEVEL_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = LevelRewardPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = LevelRewardPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "QUEST_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = QuestRewardPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = QuestRewardPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "GUILD_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = GuildRewardPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = GuildRewardPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "IAP":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.ContainsKey(bundleName)))
				        {
					        Debug.Log("Added IAP");
					        correctBundlePanel = IapPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        Debug.Log("Made IAP since it was null");
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = IapPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        case "DAILYSPIN_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles != null)
			        {
				        if(!(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.ContainsKey(bundleName)))
				        {
					        correctBundlePanel = DailySpinRewardPanelParent;
					        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.Add(bundleName, bundleDesc);
				        }
			        }
			        else
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles = new Dictionary<string, BundleDescriptor>();
				        correctBundlePanel = DailySpinRewardPanelParent;
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.Add(bundleName, bundleDesc);
			        }
			        break;
		        default:
			        Debug.Log("Something went wrong making a new bundle");
			        break;
	        }
	        
	        // Null here means a duplicate name or an unknown type, and nothing is drawn.
	        if (correctBundlePanel != null)
	        {
		        GameObject nBundle = Instantiate(_bundlePrefab, correctBundlePanel.GetComponent<BundlePanel>().ContentTransform) as GameObject;
		        // These flags match the ones LoadEconomyFromJson uses, so a bundle added now looks
		        // the same as one loaded from file. The GUILD_CREATE name check applies to every
		        // type other than the three listed here.
		        if (bundleType == "LEVEL_REWARD" || bundleType == "QUEST_REWARD" || bundleType == "IAP")
		        {
			        nBundle.GetComponent<Bundle>().PassInfo(bundleName, bundleDesc, correctBundlePanel.GetComponent<BundlePanel>(), false, true);
		        }
		        else if (bundleName == "GUILD_CREATE")
		        {
			        nBundle.GetComponent<Bundle>().PassInfo(bundleName, bundleDesc, correctBundlePanel.GetComponent<BundlePanel>(), true, false);
		        }
		        else
		        {
			        nBundle.GetComponent<Bundle>().PassInfo(bundleName, bundleDesc, correctBundlePanel.GetComponent<BundlePanel>(), true, true);

		        }
	        }

        }
        
        /// <summary>
        /// Removes bundleDescKey from the dictionary for bundleType when both the dictionary and
        /// the key exist, then lets CheckAndNullifyBundle null out a dictionary that became empty.
        /// Only the data changes here; no UI row is destroyed.
        /// </summary>
        public void DeleteBundleDescriptor(string bundleType, string bundleDescKey)
        {
	        switch (bundleType)
	        {
		        case "BUILDABLE":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "IN_GAME":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "LOGIN_BONUS":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "LEVEL_REWARD":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "QUEST_REWARD":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "GUILD_REWARD":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "IAP":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.Remove(bundleDescKey);
			        }
			        break;
		        case "DAILYSPIN_REWARD":
			        if (SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles != null &&
			            SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.ContainsKey(bundleDescKey))
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.Remove(bundleDescKey);
			        }
			        break;
		        default:
			        Debug.Log("Something went wrong deleting a bundle desc");
			        break;
	        }

	        // Setting an emptied dictionary to null lets SaveEconomyData, which ignores nulls,
	        // leave that section out of the JSON. A later NewBundle recreates the dictionary.
	        CheckAndNullifyBundle(bundleType);
        }
        
        /// <summary>
        /// Sets the dictionary for bundleType to null when it has no entries. It reads Count
        /// without a null check, so the dictionary must be non-null when this is called. An unknown
        /// type does nothing. For example, deleting the only IAP bundle leaves Count 0, and
        /// iapBundles becomes null.
        /// </summary>
        public void CheckAndNullifyBundle(string bundleType)
        {
	        switch (bundleType)
	        {
		        case "BUILDABLE":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.buildableBundles = null;
			        }
			        break;
		        case "IN_GAME":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.inGameBundles = null;
			        }
			        break;
		        case "LOGIN_BONUS":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.loginBonusBundles = null;
			        }
			        break;
		        case "LEVEL_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.levelRewardBundles = null;
			        }
			        break;
		        case "QUEST_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.questRewardBundles = null;
			        }
			        break;
		        case "GUILD_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.guildRewardBundles = null;
			        }
			        break;
		        case "IAP":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.iapBundles = null;
			        }
			        break;
		        case "DAILYSPIN_REWARD":
			        if(SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles.Count == 0)
			        {
				        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData.dailySpinBundles = null;
			        }
			        break;
	        }
        }
        
        /// <summary>
        /// Replaces the shown warning texts with one text object per entry in _warningList and
        /// opens the panel. The list itself is not cleared.
        /// </summary>
        public void DisplayWarnings()
        {
	        foreach(Transform warningText in _saveWarningContent.transform)
	        {
		        Destroy(warningText.gameObject);
	        }
			
	        foreach(var warning in _warningList)
	        {
		        //Create a new warning text for each entry
		        var newWarning = Instantiate(_warningTextPrefab, _saveWarningContent) as GameObject;
		        newWarning.GetComponent<Text>().text = warning;
	        }
	        _saveWarningPanel.SetActive(true);
        }

		/// <summary>
		/// Checks every *.json in the current folder and saves the selected file only if no warning
		/// of any kind came up. The selected file is checked from EditorEconomyData, so unsaved
		/// edits are tested; the other files are read from disk. Any exception while gathering data
		/// shows the warnings and stops before the checks run.
		/// </summary>
		public void UnitTestAllFiles()
		{
			_warningList = new List<string>();

			var unitTest = new EconomyEditorUnitTest();
			
			var allFiles = System.IO.Directory.GetFiles(_economyPath, "*.json");
			
			var fileNames = new string[allFiles.Length];

			if (allFiles.Length <= 0)
			{
				_warningList.Add("No files to check..");
				DisplayWarnings();
				return;
			}

			var correctCurrentFileName = FileSelect.captionText.text + ".json";

			for (var i = 0; i < allFiles.Length; i++)
			{
				// Trailing-comma hits are added to _warningList, so a single hit in any file is
				// enough to block the save at the end.
				TrailingCommaTest(allFiles[i]);
				
				// The file name is taken after the last '/' or '\'. The result must equal the caption
				// plus ".json" for the in-memory data to be used.
				var currentSplits = allFiles[i].Split('/', '\\');
				fileNames[i] = currentSplits[currentSplits.Length - 1];
				try
				{
					if (fileNames[i] != correctCurrentFileName)
					{
						// For a file that does not parse, this passes null to the test and
						// replaces _warningList, which drops the warnings gathered so far.
						unitTest.AddEconomyData(fileNames[i], PassEconomyDataFromFileName(fileNames[i]));
					}
					else
					{
						unitTest.AddEconomyData(correctCurrentFileName, SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData);
					}
				}
				catch(Exception e)
				{
					_warningList.Add("Error checking economy data: " + fileNames[i] + " " + e.Message);
					DisplayWarnings();
					return;
				}
			}

			//Update filepath variables in the unit test:
			var backupDataPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(_economyPath, "../../"));
			backupDataPath += "/Resources/Regions/";
			unitTest.AssignRegionFilePath(backupDataPath);

			var allWarnings = unitTest.AllFilesUnitTest();

			foreach (var warning in allWarnings)
			{
				_warningList.Add(warning);
			}

			// An empty list here means the trailing-comma checks and the unit test both found
			// nothing.
			if (_warningList.Count < 1)
			{
				try
				{
					// Saving rewrites the file with indented formatting, which is why the success
					// message says the data was formatted.
					SaveCurrentEconomyData();
					_warningList.Add("All files have passed unit testing, current data formatted and saved.");
				}
				catch (Exception e)
				{
					_warningList.Add("There was a problem saving/formatting the economy data. " + e.Message);
				}
				DisplayWarnings();
			}
			else
			{
				DisplayWarnings();
			}
		}

		/// <summary>
		/// Clears the old warning texts and opens the panel before the browser, then runs
		/// SelectCommaTestFiles on the folder the user picks.
		/// </summary>
		public void OpenTrailingCommaTest()
		{
			//cancel if the browser is open:
			if (_fileBrowser.IsBrowserOpen)
				return;
			foreach(Transform warningText in _saveWarningContent.transform)
			{
				Destroy(warningText.gameObject);
			}
			_saveWarningPanel.SetActive(true);
			_fileBrowser.OpenSelectionBrowser(SelectCommaTestFiles, true);
		}
		
		/// <summary>
		/// Checks both *.json and *.bytes files in the chosen folder. Each file gets a "test run"
		/// line before its hits, so every checked file is listed even when nothing was found.
		/// </summary>
		public void SelectCommaTestFiles(string commaTestPath)
		{
			_warningList = new List<string>();

			var jsonFileNames = System.IO.Directory.GetFiles(commaTestPath, "*.json");
			foreach (var jsonFile in jsonFileNames)
			{
				_warningList.Add("Trailing comma test run on " + jsonFile);
				TrailingCommaTest(jsonFile);
			}
			var bytesFileNames = System.IO.Directory.GetFiles(commaTestPath, "*.bytes");
			foreach (var bytesFile in bytesFileNames)
			{
				_warningList.Add("Trailing comma test run on " + bytesFile);
				TrailingCommaTest(bytesFile);
			}
			
			DisplayWarnings();
		}

		/// <summary>
		/// Scans the raw text with a regex and ignores JSON structure, so commas inside string
		/// values count too. The pattern matches a comma followed by optional whitespace and then
		/// another comma, ']', '}' or ':', or by nothing but whitespace to the end. For example, in
		/// {"a":1,} the match ",}" is at index 6. \s includes line breaks, so a comma at the end of
		/// a line before a closing brace is also caught.
		/// </summary>
		private void TrailingCommaTest(string filePath)
		{
			var data = System.IO.File.ReadAllText(filePath);

			foreach (Match match in Regex.Matches(data, @"\,(\s*[\,\]\}\:]|\s*\z)"))
			{
				_warningList.Add(filePath + " trailing comma found. Index: " + match.Index + " " + match.Value);
			}
		}

		/// <summary>
		/// Shows one message in the single-warning panel, replacing any earlier one.
		/// </summary>
		public void ShowWarning(string warning)
        {
	        _warningPanel.SetActive(true);
	        _warningText.text = warning;
        }

        /// <summary>
        /// Returns true only for text that parses as an Int32 of zero or more. An empty string
        /// returns false without a warning. Null, text that is not a number, and values outside the
        /// Int32 range fail TryParse and show a warning, and negative numbers show another. For
        /// example, "0" gives true, "-3" gives false, and "3000000000" gives false.
        /// </summary>
        public bool CheckIfIntWasEntered(string value)
        {
	        if (value == string.Empty)
	        {
		        return false;
	        }
	        
	        int result;
	        
	        if (!Int32.TryParse(value, out result))
	        {
		        ShowWarning("Invalid value entered for an integer");
		        return false;
	        }

	        if (result < 0)
	        {
		        ShowWarning("Enter a positive value. Don't be so negative, maaaan.");
		        return false;
	        }

	        return true;
        }

        /// <summary>
        /// Writes EditorEconomyData to the file most recently selected in SelectFile.
        /// </summary>
        public void SaveCurrentEconomyData()
        {
	        SaveEconomyData(_fileNameAndPath, EconomyEditor.Instance.EditorEconomyData);
        }

        /// <summary>
        /// Overwrites the target file with indented JSON and leaves out null members. Together with
        /// CheckAndNullifyBundle, this drops empty bundle sections from the output.
        /// </summary>
        public void SaveEconomyData(string fileNameAndPath, EconomyData economyData)
        {
	        _newData = string.Empty;
            _newData = JsonConvert.SerializeObject(economyData, Formatting.Indented, new JsonSerializerSettings()
            {
	            NullValueHandling = NullValueHandling.Ignore
            });
            System.IO.File.WriteAllText(fileNameAndPath, _newData);
        }
        
        /// <summary>
        /// Creates an empty .json file in the current folder and switches the editor to it. The
        /// name is rejected if it is empty, contains a space, or matches an existing dropdown
        /// option; options have no extension, so "eu" clashes with eu.json. GetFileOptions rescans
        /// the folder, which loads index 0 first; then the new file is selected and loaded. After
        /// that, EditorEconomyData is replaced with a fresh EconomyData whatever parsing the empty
        /// file produced.
        /// </summary>
        public void MakeNewEconomyFile()
        {
	        string nameInput = _newFileNameInput.text;
	        if (string.IsNullOrEmpty(nameInput) || nameInput.Contains(" "))
	        {
		        ShowWarning("New file name input not accepted");
	        }
	        else
	        {
		        List<string> fileNames = new List<string>();
		        foreach (Dropdown.OptionData warning in FileSelect.options)
		        {
			        fileNames.Add(warning.text);
		        }
		        if (fileNames.Contains(nameInput))
		        {
			        ShowWarning("File name already exists in the economy");
		        }
		        else
		        {
			        string newFileName = _newFileNameInput.text + ".json";
			        System.IO.File.WriteAllText(_economyPath + "/" + newFileName, string.Empty);
			        GetFileOptions(_economyPath);
			        FileSelect.value = FileSelect.options.FindIndex(option => option.text == nameInput);
			        SelectFile();
			        SingletonGameObject<EconomyEditor>.Instance.EditorEconomyData = new EconomyData();
			        _newFileNameInput.text = string.Empty;
		        }
		        
	        }
        }
	}
}
