/*
 * Shows one vehicle with its sprite and localized name in one of three states. An equipped vehicle
 * and a locked one both have the button disabled. An owned but unequipped vehicle keeps the
 * defaults, and a click equips it. Init stores the id and re-derives the state on every profile
 * update event; ResetComponent restores the defaults before each derivation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class VehicleItemComponent : ComponentController {

	[SerializeField]
	private Image _vehicleImage;

	[SerializeField]
	private TextMeshProUGUI _vehicleName;

	[SerializeField]
	private GameObject _vehicleEquippedObj;

	[SerializeField]
	private GameObject _vehicleLocked;

	[SerializeField]
	private GameObject _vehiclePriceTagObj;

	[SerializeField]
	private TextMeshProUGUI _vehiclePrice;

	[SerializeField]
	private Button _btn;


	private bool _isPurchasable;
	private string _vehicleId;
	
	
	/// <summary>
	/// The parameterless Init does nothing; setup happens in the string overload.
	/// </summary>
	public override void Init() {
	}

	public void Init(string vehicleId) {
		_vehicleId = vehicleId;
		
		SetState();

		Events.Instance.AddListener<PlayerProfileUpdatedEvent>(OnPlayerProfileUpdated);
	}

	public void OnClick() {
		if (_isPurchasable) {
		} else {
			// Equips the vehicle through the persistence manager whenever it is not flagged
			// purchasable.
			PlayerPersistenceManager.Instance.EquipVehicle(_vehicleId);
		}
	}

	private void SetState() {
		// Resetting first keeps badges from a previous state from lingering; for example, a
		// vehicle that is no longer equipped loses its equipped badge.
		ResetComponent();
		
		_vehicleImage.sprite = VehicleUtilities.GetSprite(_vehicleId);
		_vehicleName.text = VehicleUtilities.GetLocalizedName(_vehicleId);

		bool isOwned = VehicleUtilities.IsOwned(_vehicleId);
		bool isEquipped = VehicleUtilities.IsEquipped(_vehicleId);
		string vehiclePrice = null;
		
		// An owned but unequipped vehicle keeps the reset defaults: an interactable button and no
		// badges.
		if (isOwned && !isEquipped) {
			// nothing to do here - default state
			return;
		}

		if (isOwned && isEquipped) {
			_btn.interactable = false;
			_vehicleEquippedObj.SetActive(true);
		} else if (!isOwned && vehiclePrice == null) {
			_btn.interactable = false;
			_vehicleLocked.SetActive(true);
		} else if (!isOwned && vehiclePrice != null) {
			_vehiclePriceTagObj.SetActive(true);
			_vehiclePrice.text = vehiclePrice;
			_isPurchasable = true;
		}
	}

	private void OnPlayerProfileUpdated(PlayerProfileUpdatedEvent evt) {
		SetState();
	}

	private void ResetComponent() {
		_btn.interactable = true;
		_vehicleEquippedObj.SetActive(false);
		_vehicleLocked.SetActive(false);
		_vehiclePriceTagObj.SetActive(false);
		_isPurchasable = false;
	}

	private void OnDestroy() {
		// Pairs with the subscription made in Init(string).
		Events.Instance.RemoveListener<PlayerProfileUpdatedEvent>(OnPlayerProfileUpdated);
	}
}
