/*
 * Popup sequence item that opens the outfits-unlocked popup and fills it with the localized title
 * and term and a sprite fetched by _outfitsSpriteName.
 */
using UnityEngine;

public class OutfitsUnlocked : SequenceItemPopupUI {
   [SerializeField] private string _outfitsSpriteName;

   private OutfitsUnlockedPopupController _controller;

   protected override void SetupPopupUI(GameObject popupRoot = null) {
      _controller = SingletonGameObject<UIManager>.Instance.OpenPopup<OutfitsUnlockedPopupController>(popupRoot);
      EnableUI(_controller);
   }

   protected override void RemovePopupUI() {
      DisableUI(_controller);
   }

   protected override void SetupController() {
      Sprite outfitsSprite = ContentManager.Instance.GetSprite(_outfitsSpriteName);
      // Uses the _controller opened in SetupPopupUI; StopSequenceItem is handed to the popup so
      // that the popup decides when this item ends.
      _controller.Setup(LocalizedTitle, LocalizedTerm, outfitsSprite, StopSequenceItem);
   }
}
