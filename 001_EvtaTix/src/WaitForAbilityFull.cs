/*
 * Waits until the power is fully charged and an ability button then reports enabled, optionally
 * requiring the current character power to equal _targetAbility. With _exitImmediately set, the
 * item ends as soon as charging completes. A LEVEL_SUCCESS HUD event or a GiveUp level event
 * clears the charged flag, so a later button-enabled event does not end the item.
 */
using UnityEngine;

public class WaitForAbilityFull : SequenceItem {

   [SerializeField] private bool _specificAbility;
   [SerializeField] private CharacterAbility _targetAbility;
   [SerializeField] private bool _exitImmediately;

   /// <summary>
   /// Set by PowerFullyChargedEvent and cleared on level success or give-up; it gates
   /// OnAbilityButtonEnabled.
   /// </summary>
   private bool _powerCharged;

   protected override void Enable() {
      Events.Instance.AddListener<AbilityButtonEnabledEvent>(OnAbilityButtonEnabled);
      Events.Instance.AddListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
      Events.Instance.AddListener<BoardHUDUpdateEvent>(OnLevelSuccess);
      Events.Instance.AddListener<LevelEvent>(OnLevelFail);
   }

   /// <summary>
   /// Removes all four listeners that Enable adds.
   /// </summary>
   protected override void Disable() {
      Events.Instance.RemoveListener<AbilityButtonEnabledEvent>(OnAbilityButtonEnabled);
      Events.Instance.RemoveListener<PowerFullyChargedEvent>(OnPowerFullyCharged);
      Events.Instance.RemoveListener<BoardHUDUpdateEvent>(OnLevelSuccess);
      Events.Instance.RemoveListener<LevelEvent>(OnLevelFail);
   }

   private void OnAbilityButtonEnabled(AbilityButtonEnabledEvent ev) {
      // Needs both a prior full charge and a button reported as enabled.
      if (!_powerCharged || !ev.ButtonEnabled) {
         return;
      }

      if (!_specificAbility) {
         StopSequenceItem();
      } else if (SingletonGameObject<CharacterManager>.Instance.GetCurrentCharacterPower() == _targetAbility) {
         StopSequenceItem();
      }
   }

   private void OnLevelSuccess(BoardHUDUpdateEvent ev) {
      if (ev.Event == BoardHUDUpdateEvent.UpdateEvent.LEVEL_SUCCESS) {
         _powerCharged = false;
      }
   }

   private void OnLevelFail(LevelEvent ev) {
      if (ev.Type == LevelEvent.EventType.GiveUp) {
         _powerCharged = false;
      }
   }

   private void OnPowerFullyCharged(PowerFullyChargedEvent msg) {
      _powerCharged = true;
      if (_exitImmediately) {
         StopSequenceItem();
      }
   }

}
