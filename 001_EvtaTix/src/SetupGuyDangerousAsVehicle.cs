/*
 * On Start, switches the selected character to _targetCharacterName when the player's highest
 * incomplete unlocked marker lies within the configured range. If the player owns none of that
 * character, it buys the bundle first. It does nothing when there is no such marker, when the last
 * played level was a first-time win of markerMin, or when the target is already selected. Both
 * paths reload the target's character data before selecting it, and only the purchase path raises
 * NewCharacterConfirmedEvent with the equipped vehicle.
 */
using EvtaTix.Store;
using EvtaTix.Utilities;
using System.Collections.Generic;
using UnityEngine;

public class SetupGuyDangerousAsVehicle : MonoBehaviour {

   [SerializeField] private int markerMin;
   [SerializeField] private int markerMax;
   [SerializeField] private string _targetCharacterName;

   private void Start() {
      RegionMarkerData m = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestIncompleteUnlockedMarker();
      // The range excludes markerMin and includes markerMax: with 5 and 8, markers 6 through 8
      // continue, while 5 and 9 return.
      if (m == null || m.MarkerId <= markerMin || m.MarkerId > markerMax) {
         return;
      }

      // If exiting cutscene, exit and don't switch to GuyDangerous
      bool wasExitLevel = markerMin == SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.MarkerId && SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.Success && !SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.PreviouslyCompleted;
      if (wasExitLevel) {
         return;
      }

      if (SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacter() != _targetCharacterName) {
         // A balance above zero counts as owned; zero means the character's bundle must be bought.
         bool purchasedTargetCharacter = GameStoreData.Instance.GetItemBalance(_targetCharacterName) > 0;
         if (!purchasedTargetCharacter) {
            BuyTargetCharacter(_targetCharacterName);
         } else {
            ReloadDownloadedCharacterElements(_targetCharacterName);
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter(_targetCharacterName);
         }
      }
   }

   private void BuyTargetCharacter(string characterName) {
      string id = GameStoreUtils.GetBundleIdForOutfit(characterName);
      // Passes the current hard currency balance. The success callback reloads and selects the
      // character; the failure callback only logs.
      SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyCharacterBundle(id, GameStoreData.Instance.GetHardCurrencyBalance(),
         () => {
            ReloadDownloadedCharacterElements(characterName);
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter(characterName);
            Events.Instance.Raise(new NewCharacterConfirmedEvent(SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerProfile.EquippedVehicle));
         },
         () => {
            DebugLog.LogError("Unable to purchase character: " + characterName);
         });
   }

   private void ReloadDownloadedCharacterElements(string characterName) {
      List<string> additionalCharacterNames = new List<string> { characterName };
      CharacterContentManager.Instance.LoadAllDataForCharacters(additionalCharacterNames, null);
   }
}
