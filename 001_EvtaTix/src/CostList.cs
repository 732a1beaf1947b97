using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EconomyEditorSpace;

public class CostList : MonoBehaviour {
	/// <summary>
	/// These transforms will form the ContentTransformers for new added costs. 
	/// All new costs in the list of costs will be added in to these transforms (_costListContent)
	/// </summary>
	[SerializeField]
	private Transform _costListContent;
	/// <summary>
	/// This list spots resemble the current list of costs for any specific bundle, so they are directly
	/// related to the bundleDescriptor JSON subsection cost in this format: cost:GOLD, SOFT CURRENCY..
	/// </summary>
	protected List<string> _listOfCosts;
	/// <summary>
	/// This list holds the amount of possible items to add to costs. So, if cost already includes GOLD and SOFT CURRENCY,
	/// then the item possiblecosts would only have Lives and Hard Currency and would push Lives and Hard Currency to 
	/// AddCostDropdown.
	/// </summary>
	protected List<string> _listOfPossibleCosts;

	/// <summary>
	/// This is the dropdown which populates with any possible costs from _listOfPossibleCosts, so it is directly
	/// related to _listOfPossibleCosts by Possible;
	/// </summary>
	[SerializeField]
	private Dropdown _addCostDropdown;

	/// <summary>
	/// Instead of declaring a prefab everywhere above, we simply have this one location.
	/// </summary>
	[SerializeField]
	protected GameObject _itemForListPrefab;

	/// <summary>
	/// So, the parent bundle is to reference the specific bundle that is being edited.
	/// </summary>
	private Bundle _parentBundle;

	/// <summary>
	/// So, the _costPrefab is going to contain the ItemForList script as well as have the references to the _cost variables -
	/// these variables will be instantiated into the edit area within cost and each function will be clarified below:   
	/// </summary>
	/// <param name="possibleCosts">This function is used to instantiate. So it takes in a list of possible options from the dropdown.
	/// It does not care about the information that is already within the bundle.
	/// </param>
	/// <param name="parentBundle">Parent bundle is a direct reference to the bundle that was instantiated - where this costlist is a member of -
	/// it is here because information from the database needs to get into the Unity editor information and the bundle object was the script
	/// that took in the passed in information and sorted it into user friendly visible format.
	/// </param>
	/// <param name="costs">Costs is only used if there is information already coming in for editor instancing. So, Cost would only be null if
	/// it was a newly added bundle, which would have no infomation since it hadn't been created yet.
	/// </param>
	public virtual void PassInfo(List<string> possibleCosts, Bundle parentBundle, Dictionary<string, int> costs){
		// possibleCosts is copied so removals here do not change the owning Bundle's
		// PossibleCosts.
		_listOfPossibleCosts = new List<string>();
		foreach(string possibleCost in possibleCosts){
			_listOfPossibleCosts.Add(possibleCost);
		}

		_parentBundle = parentBundle;

		// With null costs, _listOfCosts stays unset until the first AddCost creates it.
		if(costs != null){
			_listOfCosts = new List<string>();
			foreach(KeyValuePair<string, int> cost in costs){
				GameObject instance = (GameObject)Instantiate(_itemForListPrefab, _costListContent);
				instance.GetComponent<ItemForList>().Init(cost.Key, cost.Value, DeleteCost, UpdateCostValue);

				_listOfCosts.Add(cost.Key);
			}
		}
	}


	/// <summary>
	/// This is the function that gets called for adding a cost. It will do a lot of things on it's own.
	/// First it gets the dropdown value which will only be populated with the possibleCosts option, so no
	/// checking needs to be done on the string returned from the dropdown. It then gets the reference for the
	/// type of bundle and the name of the bundle and retrieves an instance of the bundle descriptor. If the descriptor
	/// cost is currently null, it sets a new dictionary, else it just adds newValueName as a tagged dictionary value.
	/// Then we instantiate the item that will appear in the list, add it's name to the list of costs, remove it from the
	/// list of possible costs, then call to refresh the dropdown.
	/// </summary>
	public virtual void AddCost(){
		string newValueName = _addCostDropdown.captionText.text;
		if(newValueName != "Add Cost"){
			BundleDescriptor bun = new BundleDescriptor();
			bun = _parentBundle.GetBundleGroupReference();

			// When cost was null the new dictionary is left empty; UpdateCostValue then inserts
			// the key through the indexer, so both branches end with the item at 0.
			if(bun.cost == null){
				bun.cost = new Dictionary<string, int>();
			} else {
				// Dictionary.Add throws if the name is already a cost; the dropdown excludes
				// current costs to keep this from happening.
				bun.cost.Add(newValueName, 0);
			}
			GameObject instance = (GameObject)Instantiate(_itemForListPrefab, _costListContent);
			instance.GetComponent<ItemForList>().Init(newValueName, 0, DeleteCost, UpdateCostValue);
			UpdateCostValue(newValueName, 0);
			if(_listOfCosts != null){
				_listOfCosts.Add(newValueName);
			} else {
				_listOfCosts = new List<string>();
				_listOfCosts.Add(newValueName);
			}
			RemovePossibleCost(newValueName);
			RefreshNewCostDropdown();
		}
	}

	/// <summary>
	/// When DeleteCost is called, it knows which cost to delete because it has been passed in which cost to delete
	/// in the return value of the delete button calling it, so it knows refernce.
	/// This function is what we use to delete the cost from our costList, as well as from persisting to the bundle,
	/// it is just a soft removal, meaning, we did not delete the cost from admin database, just removed for
	/// that bundle specifically.
	/// </summary>
	/// <param name="costName">Cost name.</param>
	public virtual void DeleteCost(string costName){
		BundleDescriptor bun = new BundleDescriptor();
		bun = _parentBundle.GetBundleGroupReference();
		if(bun.cost != null && !string.IsNullOrEmpty(costName)){

			// this removes the cost from the bundle, checks to see if any costs remain and if not, sets
			// the bundle.cost to null, then adds the costName to PossibleCosts, so it persists as an available option:
			bun.cost.Remove(costName);
			// An emptied cost dictionary is set to null, matching a bundle that never had costs.
			if(bun.cost.Count == 0){
				bun.cost = null;
			}
			AddPossibleCost(costName);
			_listOfCosts.Remove(costName);
			RefreshNewCostDropdown();
		}
		
		// This destroys the object related to the gameobject, just so we don't have unnecessary and potentially confusing
		// unity instances left in the editor.
		foreach(Transform child in _costListContent){
			if(child.gameObject.name == costName){
				Destroy(child.gameObject);
			}
		}
	}

	/// <summary>
	/// This function totally removes the cost - it calls this when another panel or bundle panel has changed an itemTag.
	/// So, if we change an itemTag for example, KING - it must be removed from every specific panel it was used in.
	/// Much like DeleteCost, this will remove the cost from PossibleCosts if it is found there, but if the cost is found
	/// in listOfCosts, it goes down a rabbit hole of emptying out old references of it, to be sure that the editor is
	/// ready for the new itemTag. This will be called when itemTags are deleted and the Editor needs to remove them from
	/// lists within bundles.
	/// </summary>
	/// <param name="costName">Cost name.</param>
	public virtual void TotallyRemoveCost(string costName){
		if(_listOfCosts != null && _listOfCosts.Contains(costName)){
			_listOfCosts.Remove(costName);
			BundleDescriptor bun = new BundleDescriptor();
			bun = _parentBundle.GetBundleGroupReference();
			// Assumes bun.cost is not null whenever the name is in _listOfCosts.
			bun.cost.Remove(costName);
			if(bun.cost.Count == 0){
				bun.cost = null;
			}
			foreach(Transform child in _costListContent){
				if(child.gameObject.name == costName){
					Destroy(child.gameObject);
				}
			}
		} else if(_listOfPossibleCosts.Contains(costName)){
			_listOfPossibleCosts.Remove(costName);
			RefreshNewCostDropdown();
		}
	}

	/// <summary>
	/// This is the function to update the value of any cost in the cost bundle.
	/// </summary>
	/// <param name="itemToUpdate">Name of the item to update</param>
	/// <param name="newValue">the new value of the cost.</param>
	public virtual void UpdateCostValue(string itemToUpdate, int newValue){
		BundleDescriptor bun = _parentBundle.GetBundleGroupReference();

		bun.cost[itemToUpdate] = newValue;
	}

	/// <summary>
	/// This function simply adds an item name to the list of possible costs, then calls for a dropdown refresh.
	/// </summary>
	/// <param name="itemName">Item name.</param>
	public virtual void AddPossibleCost(string itemName){
		_listOfPossibleCosts.Add(itemName);
		RefreshNewCostDropdown();
	}

	/// <summary>
	/// This function simply removes and item name from the list of possible costs, then calls for a dropdown refresh.
	/// </summary>
	/// <param name="itemName">Item name.</param>
	public virtual void RemovePossibleCost(string itemName){
		_listOfPossibleCosts.Remove(itemName);
		RefreshNewCostDropdown();
	}

	/// <summary>
	/// This function goes down the chain and clears whatever add cost contains, then adds options from _listOfPossibleCosts,
	/// then sets the value to 0 which resets the view of the dropdown text to the zero indexed option - 'Add Cost' - and then
	/// moves the Transform to the last sibling in the chain, so the alignment for this item will work.
	/// </summary>
	public virtual void RefreshNewCostDropdown(){
		_addCostDropdown.ClearOptions();
		_addCostDropdown.AddOptions(_listOfPossibleCosts);
		// Value 0 is the "Add Cost" placeholder, which AddCost treats as no selection.
		_addCostDropdown.value = 0;
		_addCostDropdown.RefreshShownValue();
		// Moved last so it sits below the cost rows in the content layout.
		_addCostDropdown.transform.SetAsLastSibling();
	}

	/// <summary>
	/// This function simply returns the list of costs.
	/// </summary>
	/// <returns>The costs.</returns>
	public List<string> ReturnCosts(){
		return _listOfCosts;
	}
}
