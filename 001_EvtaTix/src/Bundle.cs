using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class Bundle : MonoBehaviour {

	public Text BundleNameText;
	/// <summary>
	/// The cost panel is just a panel that holds and shows cost and reward information in the Unity editor
	/// </summary>
	[SerializeField]
	private Transform _costPanel;
	/// <summary>
	/// The reward panel is just a panel that holds and shows cost and reward information in the Unity editor
	/// </summary>
	[SerializeField]
	private Transform _rewardPanel;

	public List<string> PossibleCosts;
	public List<string> PossibleRewards;

	/// <summary>
	/// This is a member prefab of - costPanel - in the unity editor. All costs use this prefab to instantiate.
	/// </summary>
	[SerializeField]
	protected GameObject _costPrefab;
	/// <summary>
	/// This is a member prefab of - costPanel - in the unity editor. All costs use this prefab to instantiate.
	/// </summary>
	[SerializeField]
	protected GameObject _rewardPrefab;
	/// <summary>
	/// A reference of the BundlePanel that has instantiated a specific instance of Bundle.
	/// </summary>
	private BundlePanel _parentBundlePanel;

	/// <summary>
	/// So, this add cost dropdown is what shows what the options that will possibly add to Cost. So, if Add Cost has been
	/// picked and there is only one possible item to pick, then Add Cost dropdown will show that only item
	/// </summary>
	[SerializeField]
	private Dropdown _rewardTypeDropdown;

	/// <summary>
	/// These panels will hold specific and different reward types as different bundles may have different reward types so
	/// the panels will need to be different as well
	/// </summary>
	[SerializeField]
	private GameObject _rewardListPanel;
	[SerializeField]
	private GameObject _rewardMapPanel;
	[SerializeField]
	private GameObject _rewardTablePanel;
	[SerializeField]
	private GameObject _otherRewardPanel;

	/// <summary>
	/// So, this is a reference to an instance of CostList, which is a member of cost panel
	/// </summary>
	[SerializeField]
	public CostList _costList;
	/// <summary>
	/// So, this is a reference to an instance of RewardList, which is a member of reward panel, whichis a member of cost panel
	/// </summary>
	[SerializeField]
	private RewardList _rewardList;
	[SerializeField]
	private RewardMap _rewardMap;
	[SerializeField]
	private RewardTableScript _rewardTable;
	[SerializeField]
	private OtherRewardScript _otherRewards;


	/// <summary>
	/// This function simply takes the incoming Bundle information and assigns it to the new bundle details. 
	/// We pass in lists of all JSON objects including the cost and reward lists and because the
	/// BundlePanel is what holds everything together, it stores a reference of itself in this level Bundle class.
	/// </summary>
	/// <param name="bundleName">Bundle name - cost_exchange_bla</param>
	/// <param name="incomingBundle">Bundle descriptor holding the cost and reward</param>
	/// <param name="parentBundlePanel">a reference of the parent calling BundlePanel, so it can check BundleType</param>
	public virtual void PassInfo (string bundleName, BundleDescriptor incomingBundle, BundlePanel parentBundlePanel, bool showCostPanel, bool showRewardPanel){

		_parentBundlePanel = parentBundlePanel;

		BundleNameText.text = bundleName;

		// A fresh descriptor is built, but its dictionaries are the same objects as in
		// incomingBundle, so edits through them reach the source data.
		BundleDescriptor bundle = new BundleDescriptor();
		bundle.cost = incomingBundle.cost;
		// Only one of reward, rewardMap and rewardTable is carried over, checked in that order;
		// otherReward is carried separately and can sit beside any of them.
		if(incomingBundle.reward != null){
			bundle.reward = incomingBundle.reward;
		} else if(incomingBundle.rewardMap != null){
			bundle.rewardMap = incomingBundle.rewardMap;
		} else if(incomingBundle.rewardTable != null){
			bundle.rewardTable = incomingBundle.rewardTable;
		}
		if(incomingBundle.otherReward != null){
			bundle.otherReward = incomingBundle.otherReward;
		}

		// Both lists are rebuilt on every call, so calling PassInfo again drops any items added
		// since through RefreshCostAndReward.
		PossibleCosts = new List<string>();
		PossibleRewards = new List<string>();
		
		if(!showCostPanel){
			_costPanel.gameObject.SetActive(false);
		}
		
		if(!showRewardPanel){
			_rewardPanel.gameObject.SetActive(false);
		}


		// Core item tags come first and editor tags after; a tag present in both appears twice in
		// the lists.
		if(EconomyEditor.Instance.ShouldLoadCoreEconomyData){
			foreach(string itemtag in EconomyEditor.Instance.CoreEconomyData.itemTags.Keys){
				PossibleCosts.Add(itemtag);
				PossibleRewards.Add(itemtag);
			}
		}
		
		if(EconomyEditor.Instance.EditorEconomyData.itemTags != null){
			foreach(KeyValuePair<string, List<string>> itemtags in EconomyEditor.Instance.EditorEconomyData.itemTags){
				PossibleCosts.Add(itemtags.Key);
				PossibleRewards.Add(itemtags.Key);
			}
		}
		
		// this is a measure to prevent Add Cost from showing items already in bundle
		if(bundle.cost != null){
			foreach(KeyValuePair <string, int> pair in bundle.cost){
				if(PossibleCosts.Contains(pair.Key)){
					PossibleCosts.Remove(pair.Key);
				}
			}
		}


		// Buildable bundles may only cost items whose tag contains "PIECE"; the same rule is
		// applied again when new items arrive in RefreshCostAndReward.
		if(_parentBundlePanel.BundleType == "BUILDABLE"){
			// So, in the case of buildables, we only want costs to be buildable pieces
			// So measure to ensure that Add Cost only shows buildable pieces
			List<string> toRemove = new List<string>();
			foreach(string cost in PossibleCosts){
				if(!cost.Contains("PIECE")){
					toRemove.Add(cost);
				}
			}
			if(toRemove.Count > 0){
				foreach(string remove in toRemove){
					PossibleCosts.Remove(remove);
				}
			}
		}


		// The placeholder goes at index 0 after all filtering so it is never removed and the
		// dropdown's zero value always shows it.
		PossibleCosts.Insert(0, "Add Cost");
		_costList.PassInfo(PossibleCosts, this, bundle.cost);


		// The placeholder is inserted before existing rewards are removed, so it stays at index 0
		// in every reward control.
		PossibleRewards.Insert(0, "Add Reward");

		if(bundle.reward != null){
			foreach(KeyValuePair <string, int> pair in bundle.reward){
				if(PossibleRewards.Contains(pair.Key)){
					PossibleRewards.Remove(pair.Key);
				}
			}

			// Dropdown values 0 to 3 stand for list, map, table and other, matching the switches
			// in RefreshCostAndReward and RemoveItem.
			_rewardTypeDropdown.value = 0;
			_rewardTypeDropdown.RefreshShownValue();
			
			_rewardList.PassInfo(PossibleRewards, this, bundle.reward);

		} else if(bundle.rewardMap != null){

			_rewardTypeDropdown.value = 1;
			_rewardTypeDropdown.RefreshShownValue();

			_rewardMap.PassInfo(PossibleRewards, this, bundle.rewardMap);

		} else if(bundle.rewardTable != null){

			_rewardTypeDropdown.value = 2;
			_rewardTypeDropdown.RefreshShownValue();

			_rewardTable.PassInfo(PossibleRewards, this, bundle.rewardTable);

		} else {
			_rewardTypeDropdown.value = 0;
			_rewardTypeDropdown.RefreshShownValue();

			_rewardList.PassInfo(PossibleRewards, this, bundle.reward);

		}

		// otherReward overrides the dropdown to 3 even when a list, map or table was also loaded,
		// so later add and remove calls skip those controls.
		if(bundle.otherReward != null){
			_rewardTypeDropdown.value = 3;
			_rewardTypeDropdown.RefreshShownValue();

			_otherRewards.PassInfo(bundle.otherReward, this);
		}

		RefreshNewCostDropdown();
	}
	public virtual void RefreshNewCostDropdown(){
		_costList.RefreshNewCostDropdown();
	}

	/// <summary>
	/// Refreshs the cost and reward.
	/// </summary>
	/// <param name="newItem">New item.</param>
	public virtual void RefreshCostAndReward(string newItem){
		PossibleRewards.Add(newItem);
		PossibleCosts.Add(newItem);
		if(_costList != null){
			if(_parentBundlePanel.BundleType != "BUILDABLE"){
				_costList.AddPossibleCost(newItem);
			} else {
				if(newItem.Contains("PIECE")){
					_costList.AddPossibleCost(newItem);
				}
			}
		}


		switch(_rewardTypeDropdown.value){
		case 0:
			_rewardList.AddPossibleReward(newItem);
			break;
		case 1:
			_rewardMap.AddPossibleReward (newItem);
			break;
		case 2:
			_rewardTable.AddNewPossibleItem(newItem);
			break;
		}

	}

	/// <summary>
	/// Removes the itemtag from Possible Cost, Possible Reward as well as from Dropdown.
	/// </summary>
	public virtual void RemoveItem (string itemName){
		if(PossibleCosts.Contains(itemName)){
			PossibleCosts.Remove(itemName);
		}
		if(_costList != null){
			_costList.TotallyRemoveCost(itemName);
		}

		if(PossibleRewards.Contains(itemName)){
			PossibleRewards.Remove(itemName);
		}

		switch(_rewardTypeDropdown.value){
		case 0:
			_rewardList.TotallyRemoveReward(itemName);
			break;
		case 1:
			_rewardMap.TotallyRemoveReward(itemName);
			break;
		case 2:
			_rewardTable.TotallyRemoveReward(itemName);
			break;
		}

	}

	/// <summary>
	/// Make sure to update and manipulate other BundleDescriptor JSONs in other bundle groups.
	/// Bundle works by type of actual BundleType string and whole bundle descriptors arrays
	/// as tags for each BundleType. We can not find the bundle descriptor without the actual BundleType and string
	/// </summary>
	/// <returns>The bundle group reference.</returns>
	public virtual BundleDescriptor GetBundleGroupReference(){
		BundleDescriptor bundle = new BundleDescriptor();

		switch(_parentBundlePanel.BundleType){
			
		case "BUILDABLE":
			if(EconomyEditor.Instance.EditorEconomyData.buildableBundles != null){
				EconomyEditor.Instance.EditorEconomyData.buildableBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "IN_GAME":
			if(EconomyEditor.Instance.EditorEconomyData.inGameBundles != null){
				EconomyEditor.Instance.EditorEconomyData.inGameBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "LOGIN_BONUS":
			if(EconomyEditor.Instance.EditorEconomyData.loginBonusBundles != null){
				EconomyEditor.Instance.EditorEconomyData.loginBonusBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "LEVEL_REWARD":
			if(EconomyEditor.Instance.EditorEconomyData.levelRewardBundles != null){
				EconomyEditor.Instance.EditorEconomyData.levelRewardBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "QUEST_REWARD":
			if(EconomyEditor.Instance.EditorEconomyData.questRewardBundles != null){
				EconomyEditor.Instance.EditorEconomyData.questRewardBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "GUILD_REWARD":
			if(EconomyEditor.Instance.EditorEconomyData.guildRewardBundles != null){
				EconomyEditor.Instance.EditorEconomyData.guildRewardBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "IAP":
			if(EconomyEditor.Instance.EditorEconomyData.iapBundles != null){
				EconomyEditor.Instance.EditorEconomyData.iapBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		case "DAILYSPIN_REWARD":
			if(EconomyEditor.Instance.EditorEconomyData.dailySpinBundles != null){
				EconomyEditor.Instance.EditorEconomyData.dailySpinBundles.TryGetValue(BundleNameText.text, out bundle);
			}
			break;
		default:
			UnityEngine.Debug.Log ("Something went wrong in the bundle switch");
			return null;
		}
		
		if(bundle != null){
			return bundle;
		} else {
			return null;
		}

	}

	/// <summary>
	/// This function says the bundle will no longer be used. It calls
	/// a function in EconomyEditor to delete the bundle from the Editor JSON.
	/// After deleteing it, it destroys the gameObject.
	/// </summary>
	public virtual void DeleteBundle(){
		EconomyEditor.Instance.DeleteBundleDescriptor(_parentBundlePanel.BundleType, BundleNameText.text);
		Destroy(gameObject);
	}

	/// <summary>
	/// Selecteds the type of the reward. This will look at the bundle descriptor (refreshing it for each selection)
	/// and then act to find a difference between what is currently in the bundle descriptor and what the user
	/// is selecting in the dropdown. It will only change the buindle descriptor and clear out the old data if the bundle
	/// descriptor currently has an entry that isn't selected by the user.
	/// </summary>
	public void SelectedRewardType(){
		
		BundleDescriptor bun = new BundleDescriptor();
		bun = GetBundleGroupReference();
		
		if(_rewardTypeDropdown.captionText.text == "reward list"){
			
			// this zeroes out the opposite reward
			_rewardListPanel.SetActive(true);
			gameObject.GetComponent<RewardList>().PassInfo(PossibleRewards, this, null);
			_rewardMap.NullifySelf();
			bun.rewardMap = null;
			_rewardTable.NullifySelf();
			bun.rewardTable = null;
			// The other reward panel is hidden only while it holds no more than two children,
			// taken here to mean no other-reward entries.
			if(_otherRewardPanel.transform.childCount <= 2){
				_otherRewardPanel.SetActive(false);
			}
			
		} else if(_rewardTypeDropdown.captionText.text == "reward map"){
			_rewardList.NullifySelf();
			bun.reward = null;
			_rewardMapPanel.SetActive(true);
			gameObject.GetComponent<RewardMap>().PassInfo(PossibleRewards, this, null);
			_rewardTable.NullifySelf();
			bun.rewardTable = null;
			if(_otherRewardPanel.transform.childCount <= 2){
				_otherRewardPanel.SetActive(false);
			}
		} else if(_rewardTypeDropdown.captionText.text == "reward table"){
			_rewardList.NullifySelf();
			bun.reward = null;
			_rewardMap.NullifySelf();
			bun.rewardMap = null;
			_rewardTablePanel.SetActive(true);
			gameObject.GetComponent<RewardTableScript>().PassInfo(PossibleRewards, this, null);
						
			if(_otherRewardPanel.transform.childCount <= 2){
				_otherRewardPanel.SetActive(false);
			}
		} else if(_rewardTypeDropdown.captionText.text == "other reward"){
			_otherRewardPanel.SetActive(true);

			// The other reward control is only initialised while the panel has no more than two
			// children, so entries already shown are not reset.
			if(_otherRewardPanel.transform.childCount <= 2){
				gameObject.GetComponent<OtherRewardScript>().PassInfo(null, this);
			}
		}
	}
}
