using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class BundlePanel : MonoBehaviour {

	/// <summary>
	/// A reference for what type of bundle this panel is. This will help to save from having many different cost panels
	/// and instead will have one dedicated to an editor JSON type. This will type will also save which Bundle gets
	/// what sort of reward, as some bundles are dedicated to giving things other than cost. Also, BundleType, links with
	/// the possible reward names and the bundle descriptors, for consistency.
	/// </summary>
	public string BundleType;
	/// <summary>
	/// The name of the bundle panel itself, like we have buildables or LEVEL_REWARD_0101, etc. Just the unity text for now.
	/// </summary>
	public Text BundleNameText;
	/// <summary>
	/// This is the root transformer that stores all children containing a single bundle.
	/// </summary>
	public Transform ContentTransform;
	/// <summary>
	/// This is the input field for the new bundle name. It is used to display the new name before a user instantiates the new bundle.
	/// </summary>
	[SerializeField]
	public InputField NewBundleNameInput;

	/// <summary>
	/// This button is where we manipulate the input field to spit out reward labels of levels 0101, 0102, 0103, then
	/// 0201, 0202, 0203, etc.
	/// </summary>
	[SerializeField]
	private Button _newLevelRewardBundlesButton;
	/// <summary>
	/// This button will be invoked only when _newLevelRewardBundlesButton button is activated so that the new bundle will not be made
	/// when we mean to make it.
	/// </summary>
	[SerializeField]
	private Button _AddNumberOfLevelBundlesButton;

	/// <summary>
	/// This is the input field for the prefix prior to the - 10 or 11 - based on the value of the Input above
	/// </summary>
	[SerializeField]
	private InputField _regionNumberInput;

	/// <summary>
	/// This button will at current add the PLAYER_INIT_BUNDLE, until further testing is complete and we want its function
	/// to change. Leave as is for now.
	/// </summary>
	[SerializeField]
	private Button _newPlayerInitBundleButton;

	/// <summary>
	/// This button will at current make the GUILD_CREATE bundle, until further testing is complete and we want its function
	/// to change. Leave as is for now.
	/// </summary>
	[SerializeField]
	private Button _newGuildCreationBundleButton;

	/// <summary>
	/// This simply initializes the bundle panel and gives it a name. The unity text will be set to bundleName
	/// </summary>
	/// <param name="bundleName">this is usually the enum tag given by EconomyEditor</param>
	public void Init(string bundleName){
		BundleNameText.text = bundleName;
		BundleType = bundleName;
	}

	public void AddBundle(){
		if(!string.IsNullOrEmpty(NewBundleNameInput.text)){

				// here we instantiate a new economy descriptor for the editor
			BundleDescriptor bundle = new BundleDescriptor();
				// we are calling a function in EconomyEditor to alter the JSON
				// we pass in the type - the bundle name, as the name of our new bundle
				// and the bundledescriptor which is a tag that holds a cost and reward within it.
			EconomyEditor.Instance.NewBundle(BundleType, NewBundleNameInput.text.ToUpper(), bundle);
				// we reset the new bundle input field
			NewBundleNameInput.text = string.Empty;

		}
	}

	public void AddBundleWithCostAndReward(List<string> costList, List<string> rewardList){
		if(!string.IsNullOrEmpty(NewBundleNameInput.text)){
			
			// here we instantiate a new economy descriptor for the editor
			BundleDescriptor bundle = new BundleDescriptor();
			// Every listed cost and reward starts at 0; a duplicate name in either list throws on
			// Dictionary.Add.
			if(costList != null && costList.Count > 0){
				bundle.cost = new Dictionary<string, int>();
				foreach(string cost in costList){
					bundle.cost.Add(cost, 0);
				}
			}
			if(rewardList != null && rewardList.Count > 0){
				bundle.reward = new Dictionary<string, int>();
				foreach(string reward in rewardList){
					bundle.reward.Add(reward, 0);
				}
			}

			// we are calling a function in EconomyEditor to alter the JSON
			// we pass in the type - the bundle name, as the name of our new bundle
			// and the bundledescriptor which is a tag that holds a cost and reward within it.

			EconomyEditor.Instance.NewBundle(BundleType, NewBundleNameInput.text.ToUpper(), bundle);
			// we reset the new bundle input field
			NewBundleNameInput.text = string.Empty;
			_regionNumberInput.text = string.Empty;
			
		}

	}

	/// <summary>
	/// This function adds the 3 reward bundles of a single level, in a regular convention
	/// according to the theory of Levels, Regions and Batches and the economy descriptors that they use.
	/// </summary>
	public void AddLevelBundles(){

		if(string.IsNullOrEmpty(NewBundleNameInput.text) || 
		   string.IsNullOrEmpty(_regionNumberInput.text)){
			return;
		}

		int toEnd;
		int startNum;

		// Get the level number and the region number
		if(int.TryParse(NewBundleNameInput.text, out toEnd) &&
    	      int.TryParse(_regionNumberInput.text, out startNum)){

			// Each level gets three bundles suffixed _1, _2 and _3 rewarding 15, 30 and 45 soft
			// currency.
			for(int j = 1; j <= 3; j++){
				BundleDescriptor bundle = new BundleDescriptor();
				bundle.reward = new Dictionary<string, int>();
				switch(j){
				case 1:
					bundle.reward.Add("SOFT_CURRENCY", 15);
					break;
				case 2:
					bundle.reward.Add("SOFT_CURRENCY", 30);
					break;
				case 3: 
					bundle.reward.Add("SOFT_CURRENCY", 45);
					break;
				}

				string toPass = string.Empty;
				// Levels under 10 are zero-padded to two digits: region 1, level 3 gives
				// "LEVEL_REWARD_0103_1". Level 12 gives "0112"; a negative level is padded too, as
				// "01-3".
				if(toEnd < 10){
					toPass = startNum + "0" + toEnd.ToString();
				} else {
					toPass = startNum + "" + toEnd.ToString();
				}

				EconomyEditor.Instance.NewBundle(BundleType, "LEVEL_REWARD_" + toPass + "_" + j, bundle);
			}


			NewBundleNameInput.text = string.Empty;
			_regionNumberInput.text = string.Empty;

		}
	}

	public void MakeNumberOfLevels(){

		if(string.IsNullOrEmpty(NewBundleNameInput.text) || 
		   string.IsNullOrEmpty(_regionNumberInput.text)){
			return;
		}

		int toEnd;
		int startNum;

		// Get the number of bundles to add and the region number
		if(int.TryParse(NewBundleNameInput.text, out toEnd) &&
		   int.TryParse(_regionNumberInput.text, out startNum)){

			for(int i = 1; i <= toEnd; i++){
				/*
				 * we will go down the path of level 1, 2, 3, 4 and so on 
				 * for every level, we will create 3 new bundles
				 */
				for(int j = 1; j <= 3; j++){
					BundleDescriptor bundle = new BundleDescriptor();
					bundle.reward = new Dictionary<string, int>();
					switch(j){
					case 1:
						bundle.reward.Add("SOFT_CURRENCY", 15);
						break;
					case 2:
						bundle.reward.Add("SOFT_CURRENCY", 30);
						break;
					case 3: 
						bundle.reward.Add("SOFT_CURRENCY", 45);
						break;
					}

					string toPass = string.Empty;
					if(i < 10){
						toPass = startNum + "0" + i.ToString();
					} else {
						toPass = startNum + "" + i.ToString();
					}

					EconomyEditor.Instance.NewBundle(BundleType, "LEVEL_REWARD_" + toPass + "_" + j, bundle);
				}
			}
		}

	}


	/// <summary>
	/// This function is attached to the _newLevelRewardBundlesButton which will change the functionality of the
	/// AddBundle button and allow to instead, make level reward bundles in a scope of Region - like 0101, 0102, 0103
	/// </summary>
	public void ShowLevelRewardBundleButton(){
		_newLevelRewardBundlesButton.gameObject.SetActive(true);
		_AddNumberOfLevelBundlesButton.gameObject.SetActive(true);
		_regionNumberInput.gameObject.SetActive(true);
	}

	/// <summary>
	/// This function creates a bundle descriptor that is empty. For this, it doesn't need a cost or rewardDictionary and in fact,
	/// cannot have a cost or rewardDictionary, so we simply create a bundle descriptor, then call new bundle on EconomyEditor.Instance
	/// </summary>
	public void MakePlayerInitBundle(){
		BundleDescriptor bundle = new BundleDescriptor();

		EconomyEditor.Instance.NewBundle(BundleType, "PLAYER_INIT_BUNDLE", bundle);
	}

	public void ShowPlayerInitButton(){
		_newPlayerInitBundleButton.gameObject.SetActive(true);
	}

	public void MakeGuildCreateBundle(){
		BundleDescriptor bundle = new BundleDescriptor();

		EconomyEditor.Instance.NewBundle(BundleType, "GUILD_CREATE", bundle);
	}

	public void ShowGuildCreateButton(){
		_newGuildCreationBundleButton.gameObject.SetActive(true);
	}
}
