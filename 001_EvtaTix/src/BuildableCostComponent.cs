/*
 * Shows one requirement of a buildable: the item's sprite, plus either a checkmark when the
 * balance covers the cost or a "balance/cost" deficit. Init(enabled, item, balance, cost) is the
 * entry point. When the balance falls short, a click sends the map camera to the next level marker
 * that rewards the item.
 */
using EvtaTix;
using EvtaTix.Core;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class BuildableCostComponent : ComponentController
{
	[SerializeField] private GameObject _enabled;
	[SerializeField] private Image _item;
	[SerializeField] private Text _deficit;
	[SerializeField] private Image _check;

	private string _itemId;
	private bool _userHasRequiredBalance = false;

	public override void Init()
	{
		// The checks stop at the first missing reference, so at most one error is logged per call.
		if (_enabled == null)
		{
			DebugLog.LogError("No UI element for enabled state defined");
			return;
		}

		if (_item == null)
		{
			DebugLog.LogError("No UI element for item defined");
			return;
		}

		if (_deficit == null)
		{
			DebugLog.LogError("No UI element for deficit defined");
			return;
		}

		if (_check == null)
		{
			DebugLog.LogError("No UI element for checkmark defined");
			return;
		}
	}

	/// <param name="enabled">enabled state - enabled is a point in the UI</param>
	/// <param name="item">Requirement item id (bundleId)</param>
	/// <param name="balance">Users current balance</param>
	/// <param name="cost">Cost of the item</param>
	public void Init(bool enabled, string item, int balance, int cost)
	{
		Init();
		SetState(enabled);
		// A disabled entry only hides the enabled root; the cost, item id and sprite are left
		// untouched.
		if (enabled == false)
		{
			return;
		}

		SetCost(balance, cost);
		_itemId = item;
		SetImage(_itemId);

		base.Init();
	}

	private void SetCost(int balance, int cost)
	{
		// Example: a balance of 7 against a cost of 5 shows the check; a balance of 2 against a
		// cost of 5 shows "2/5".
		if (balance >= cost)
		{
			_userHasRequiredBalance = true;
			_deficit.gameObject.SetActive(false);
			_check.gameObject.SetActive(true);
		}
		else
		{
			_userHasRequiredBalance = false;
			_deficit.gameObject.SetActive(true);
			_deficit.text = balance + "/" + cost;

			_check.gameObject.SetActive(false);
		}
	}

	private void SetImage(string item)
	{
		// An item with no sprite falls back to the placeholder card id, and the sprite is looked
		// up again under that id.
		if (ContentManager.Instance.GetSprite(item) == null)
		{
			item = "FAILED_DOWNLOAD_PLACEHOLDER_CARD";
		}
		_item.sprite = ContentManager.Instance.GetSprite(item);
	}

	private void SetState(bool state)
	{
		_enabled.gameObject.SetActive(state);
	}

	public void OnClicked()
	{
		// Clicking does nothing once the requirement is met, and also nothing when no level marker
		// rewards the item.
		if (_userHasRequiredBalance)
		{
			return;
		}

		RegionData currentRegion = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
		RegionMarkerData markerData = currentRegion.GetNextAvailableLevelMarkerForReward(_itemId);

		if (markerData != null)
		{
            // The buildable viewpoint for the current marker is released first, so the map camera
            // is free to move.
            if(SingletonGameObject<BuildableCameraSystem>.Exists)
            {
                BuildableMarkerData buildableMarkerData = SingletonGameObject<MapController>.Instance.CurrentBuildableMarkerData;
                SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(buildableMarkerData.MarkerId, false);
            }
			bool moving = SingletonGameObject<MapController>.Instance.MoveCameraToMarkerId(markerData.MarkerId);
			if(moving)
			{
				SingletonGameObject<UIManager>.Instance.ClosePopupsOfType<BuildablePopupController>();
			}

			// Input is unblocked and the scrim removed whenever a marker was found, even if the
			// camera did not move and the popup stays open.
			SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
			SingletonGameObject<ScrimController>.Instance.DisableScrim(true);
		}
	}
}
