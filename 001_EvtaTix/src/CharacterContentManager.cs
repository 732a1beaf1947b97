/*
 * Keeps character content entries (prefabs, portraits and campsite button images) keyed by item
 * ID, on top of BaseContentManager. Initialize registers the entry dictionary with the base class,
 * reads a prebundled collection from Resources, and subscribes to two events that fill a map from
 * character or outfit ID to remote bundle URL. A load request first takes whatever the prebundled
 * collection offers, then downloads each remaining character's bundle and calls the completion
 * action once every download has reported back. The UI-only load then clears the prefabs again,
 * keeping the rest of each entry for lookups.
 */
using EvtaTix.Collections.Specialized;
using EvtaTix.Collections.ObjectModel;
using EvtaTix.Content;
using EvtaTix.Constants;
using EvtaTix.Database;
using EvtaTix.Utilities;
using EvtaTix.ServiceProviders;
using UnityEngine;
using System;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.LevelEditor;

public class CharacterContentManager : BaseContentManager<CharacterItemEntry>

{
    #region Fields
    /// <summary>
    /// Loaded entries keyed by item ID; an entry counts as loaded only while its Prefab is non-null
    /// (see IsCharacterAlreadyLoaded).
    /// </summary>
    private Dictionary<string, CharacterItemEntry> _characterPrefabsDict;
    /// <summary>
    /// Character or outfit ID to remote bundle URL. LoadCharacterData indexes this directly, so any
    /// character that is not prebundled must be registered here before it is requested.
    /// </summary>
    private Dictionary<string, string> _characterBundleIDs;
    /// <summary>
    /// Every ItemID in the prebundled collection; OnCharacterListRetrieved uses it to keep these
    /// characters out of the bundle URL map.
    /// </summary>
    private List<String> _preBundledCharacterNames;

    private BundledCharacterCollection _preBundledCharacterCollection;
    #endregion

    #region Singleton
    /// <summary>
    /// Resolves to the GameManager's instance when one exists, otherwise to the level editor's
    /// instance in edit mode, otherwise logs an error and returns null.
    /// </summary>
    public static CharacterContentManager Instance
    {
        get
        {
            if (SingletonGameObject<GameManager>.Exists)
                return SingletonGameObject<GameManager>.Instance.CharacterContentManager;
            else
                if (LevelEditorManager.IsEditMode)
                    return SingletonGameObject<LevelEditorManager>.Instance.CharacterContentManager; 

            
            DebugLog.LogError("Missing GameManager class...");
            return null; 
        }
    }
    #endregion

    #region Properties

    public List<String> PreBundledCharacterNames
    {
        get { return _preBundledCharacterNames; }
    }

    #endregion

    #region Methods

    protected override void Initialize()
    {
        // Added to _allContent so that the base class sees entries loaded into this dictionary.
        _characterPrefabsDict = new Dictionary<string, CharacterItemEntry>();
        _characterBundleIDs = new Dictionary<string, string>();
        _allContent.Add(_characterPrefabsDict);

        _preBundledCharacterCollection = Resources.Load("Redemption/UIContent/BundledCharacters") as BundledCharacterCollection;
        
        _preBundledCharacterNames = new List<string>();

        // Flattens the two-level collection (Items, each holding ContentItems) into a flat list of
        // IDs.
        for (int i = 0; i < _preBundledCharacterCollection.Items.Count; i++)
        {
            for (int j = 0; j < _preBundledCharacterCollection.Items[i].ContentItems.Count; j++)
            {
                _preBundledCharacterNames.Add(_preBundledCharacterCollection.Items[i].ContentItems[j].ItemID);
            }
        }

        // Both handlers only add to _characterBundleIDs, so the URL map is empty until one of
        // these events has fired.
        Events.Instance.AddListener<CharactersRetrievedEvent>(OnCharacterListRetrieved);
        Events.Instance.AddListener<BundleStateChangedEvent>(OnBundleStateChanged);
    }

    private void OnCharacterListRetrieved(CharactersRetrievedEvent ev)
    {
        // For each outfit of every character, the URL is added once, even when two characters
        // share an outfit ID; prebundled outfits are skipped.
        foreach (string key in SingletonGameObject<CharacterManager>.Instance.CharacterKeys)
        {
            List<string> outfits = SingletonGameObject<CharacterManager>.Instance.GetOutfits(key);
            foreach (string outfit in outfits)
            {
                    if (!_characterBundleIDs.ContainsKey(outfit) && !_preBundledCharacterNames.Contains(outfit))
                    {
                        _characterBundleIDs.Add(outfit, SingletonGameObject<CharacterManager>.Instance.GetRemoteCharacterBundleUrl(outfit));
                    }
            }
        }
    }

    /// <summary>
    /// Clears the URL map and the loaded prefabs; the prebundled name list stays, because it comes
    /// from Initialize.
    /// </summary>
    protected override void ResetSystem()
    {
        _characterBundleIDs.Clear();
        UnloadCharacterElements();
    }

    /// <summary>
    /// A null list loads every prebundled character; otherwise only the listed IDs are loaded.
    /// </summary>
    public void LoadPrebundledCharacterElements(List<string> characterIDs = null)
    {
        for (int i = 0; i < _preBundledCharacterCollection.Items.Count; i++)
        {
            for (int j = 0; j < _preBundledCharacterCollection.Items[i].ContentItems.Count; j++)
            {
                CharacterItemEntry characterEntry = _preBundledCharacterCollection.Items[i].ContentItems[j];
                
                if (IsCharacterAlreadyLoaded(characterEntry.ItemID)) continue;

                if (characterIDs == null || characterIDs.Contains(characterEntry.ItemID))
                {
                    // Passes the whole containing item Items[i], not the single entry, to
                    // LoadFromContentCollection; the check above then skips entries that this
                    // already loaded.
                    LoadFromContentCollection(_preBundledCharacterCollection.Items[i], _characterPrefabsDict);
                }
            }
        }
    }

    /// <summary>
    /// An entry whose Prefab was cleared by UnloadCharacterPrefab counts as not loaded and is
    /// fetched again on the next request.
    /// </summary>
    private bool IsCharacterAlreadyLoaded(string characterId)
    {
        return _characterPrefabsDict.ContainsKey(characterId) && _characterPrefabsDict[characterId].Prefab != null;
    }

    public void LoadUIDataForCharacters(List<string> characterIDs, Action endFunc = null)
    {
        // Runs after loading and strips the prefabs again, so the entries keep only their UI data
        // (portraits, button images); the current outfit keeps its prefab.
        Action endLoadUIData = () =>
        {
            for(int i = 0; i < characterIDs.Count; i++)
            {
                UnloadCharacterPrefab(characterIDs[i]);
            }

            if(endFunc != null)
                endFunc();
        };
        LoadCharacterData(characterIDs, endLoadUIData);
    }

    public void LoadAllDataForCharacters(List<string> characterIDs, Action endFunc = null)
    {
        LoadCharacterData(characterIDs, endFunc);
    }

    /// <summary>
    /// Prebundled characters are loaded first, so only characters still lacking a prefab are
    /// downloaded.
    /// </summary>
    private void LoadCharacterData(List<string> characterIDs, Action endFunc = null)
    {
        LoadPrebundledCharacterElements(characterIDs);

        List<string> charactersToUnbundle = new List<string>();

        foreach (string character in characterIDs)
        {
            if (!IsCharacterAlreadyLoaded(character))
            {
                charactersToUnbundle.Add(character);
            }

        }


        if (charactersToUnbundle.Count > 0)
        {
            // Shared by all the callbacks through closure capture. With three downloads, the third
            // callback to finish raises it to 3, matching the list count, and only that call
            // passes done = true.
            int finished = 0;
            foreach(string character in charactersToUnbundle)
            {
                // Completion is tied to the callback of the last bundle to finish, so endFunc
                // runs only after every download has ended.
                // Throws KeyNotFoundException for a character with no bundle URL registered.
                ProcessCharacterBundle(_characterBundleIDs[character], character, () => { finished += 1; LoadCharacterDataCallBack(finished == charactersToUnbundle.Count, endFunc); });
            }
        }
        else
        {
            // With nothing left to download, endFunc runs synchronously before this method
            // returns.
            if (endFunc != null)
                endFunc();
        }
    }

    /// <summary>
    /// Called once per finished bundle; it forwards to endFunc only on the call flagged as the
    /// last.
    /// </summary>
    private void LoadCharacterDataCallBack(bool done, Action endFunc = null)
    {
        if (done)
        {
            if (endFunc != null)
                endFunc();
        }
    }

    private void ProcessCharacterBundle(string bundleURL, string character, Action endFunc = null)
    {
        // In local-editor mode no download happens and endFunc runs immediately.
        if (GameManager.UseLocalAssetBundlesInEditor)
        {
            this.LoadAssetBundleContent(this._characterPrefabsDict, character);

            if (endFunc != null)
                endFunc();
        }
        else
        {

            // The failure delegate also calls endFunc, so the counter in LoadCharacterData still
            // reaches its total when a download fails.
            SingletonGameObject<DownloadManager>.Instance.LoadBundleIntoMemory(
                bundleURL,
                delegate(AssetBundle assetBundle)
                {
                    this.LoadAssetBundleContent(this._characterPrefabsDict, character, assetBundle);
                    // The bundle is released right after its collection has been read into the
                    // dictionary.
                    SingletonGameObject<DownloadManager>.Instance.UnloadBundleFromMemory(bundleURL);

                    if (endFunc != null)
                        endFunc();
                },
                delegate()
                {
                    DebugLog.LogError("Error loading character into memory: " + bundleURL);
                    if (endFunc != null)
                        endFunc();
                }
                );

        }
    }

    public void UnloadCharacterElements()
    {
        // Guards against a call before Initialize has created the dictionary.
        if(_characterPrefabsDict != null && _characterPrefabsDict.Count > 0)
        {
            UnloadElements(_characterPrefabsDict);
        }
    }

    private void UnloadCharacterPrefab(string characterKey)
    {
        // The character in the current outfit is never stripped; any other entry stays in the
        // dictionary with only its prefab cleared.
        if(characterKey != SingletonGameObject<CharacterManager>.Instance.GetCurrentOutfit() && _characterPrefabsDict.ContainsKey(characterKey))
        {
            _characterPrefabsDict[characterKey].Prefab = null;
            // Asks Unity to free assets that are no longer referenced, such as the prefab just
            // dropped.
            Resources.UnloadUnusedAssets();
        }
    }

    private void OnBundleStateChanged(BundleStateChangedEvent ev)
    {
        // Reacts only to bundles that are available locally. The name is upper-cased, so
        // "hero_outfit2" becomes "HERO_OUTFIT2" and matches the "_OUTFIT" test.
        if (ev.Bundle != null && ev.Bundle.IsAvailableLocally())
        {
            string bundleName = ev.Bundle.ContentName.ToUpper();
            bool isCharacter = (SingletonGameObject<CharacterManager>.Instance.CharacterKeys.Contains(bundleName) || bundleName.Contains("_OUTFIT"));
            if (isCharacter)
            {
                // Skips IDs already loaded as items or already mapped to a URL, so repeated events
                // add nothing.
                if (!ContainsItemId(bundleName) && !_characterBundleIDs.ContainsKey(bundleName))
                {
                    _characterBundleIDs.Add(bundleName, SingletonGameObject<CharacterManager>.Instance.GetRemoteCharacterBundleUrl(bundleName));
                }
            }
        }
    }

    protected override bool LoadAssetBundleContent(Dictionary<string, CharacterItemEntry> dict, string path, AssetBundle bundle = null)
    {
        bool result = false;
        // In local-editor mode this override loads nothing and returns false.
        if (GameManager.UseLocalAssetBundlesInEditor)
        {
        }
        else
        {
            if (bundle != null)
            {
                // The asset inside the bundle is looked up by the character ID passed in as path.
                CharacterContentCollection collection = bundle.LoadAsset<CharacterContentCollection>(path);
                if (collection == null)
                {
                    DebugLog.LogError("Error unpacking asset bundle");
                }
                else
                {
                    result = LoadFromContentCollection(collection, dict);
                }
            }
        }
        return result;
    }

    protected override bool LoadFromContentCollection(ContentCollection<CharacterItemEntry> contentCollection, Dictionary<string, CharacterItemEntry> dict)
    {
        return base.LoadFromContentCollection(contentCollection, dict);
    }

    /// <summary>
    /// Logs each loaded prefab name, when verbose, before the base class unloads the dictionary.
    /// </summary>
    protected override void UnloadElements(Dictionary<string, CharacterItemEntry> dict)
    {
        foreach(CharacterItemEntry entry in dict.Values)
        {
            if(entry != null && entry.Prefab != null)
            {
                DebugInfoIfVerbose("<color=pink>Prefab Unloaded - </color>" + entry.Prefab.name);
            }
        }

        base.UnloadElements(dict);
    }

    /// <summary>
    /// Returns null for an unknown ID and for an entry whose prefab has been stripped.
    /// </summary>
    public GameObject GetPrefab(string itemId)
    {
        GameObject result = null;
        CharacterItemEntry item = this.GetItem(itemId);
        if (item != null)
        {
            result = item.Prefab;
        }
        return result;
    }

    /// <summary>
    /// Returns null when GetItem finds no entry; portraits survive the UI-only load's prefab
    /// stripping.
    /// </summary>
    public Sprite GetPortrait(string itemId)
    {
        Sprite result = null;
        CharacterItemEntry item = this.GetItem(itemId);
        if (item != null)
        {
            result = item.Portrait;
        }
        return result;
    }

    /// <summary>
    /// Returns null when GetItem finds no entry.
    /// </summary>
    public Sprite GetCampsiteButtonImage(string itemId)
    {
        Sprite result = null;
        CharacterItemEntry item = this.GetItem(itemId);
        if (item != null)
        {
            result = item.CustomCampsiteButton;
        }
        return result;
    }

    #endregion
}
