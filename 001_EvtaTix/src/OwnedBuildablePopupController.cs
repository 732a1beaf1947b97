/*
 * Shows a popup for a buildable the player already owns: its localized name, a token image from
 * its cost, and the camera focused on its marker while open. Callers use
 * Init(BuildableMarkerData), which stores the data, picks the token sprite and then calls the
 * parameterless Init. That Init registers the close button, sets the title and turns the marker
 * camera on. Closing wraps the callback so that input is unblocked and the camera turned off
 * afterwards, and the transitions fade the HUD out and back in.
 */
using EvtaTix;
using EvtaTix.Store;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

    public class OwnedBuildablePopupController : PopupController
    {
        [SerializeField]
        private Button _closeButton = null;

        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private Image _tokenImage = null;

        [SerializeField]
        private GameObject _widgetRoot = null;

        private BuildableMarkerData _buildableMarkerData = null;

        /// <summary>
        /// Requires _buildableMarkerData to be set first, since the title and the camera both read
        /// it.
        /// </summary>
        public override InteractableUIElement Init()
        {
            RegisterInteractableElements(_closeButton);

            _titleText.text = I2.Loc.ScriptLocalization.Get(_buildableMarkerData.LocalizedNameKey);
            if (SingletonGameObject<BuildableCameraSystem>.Exists)
            {
                SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(_buildableMarkerData.MarkerId, true);
            }
            return base.Init();
        }

        public void Init(BuildableMarkerData buildableMarkerData)
        {
            _buildableMarkerData = buildableMarkerData;
            // With null data, the error is logged and Init is never reached, so the popup stays
            // uninitialized.
            if (_buildableMarkerData == null)
            {
                DebugLog.LogError("No buildableMarkerData in OwnedBuildablePopupController");
                return;
            }

            // Looks up the buildable's cost bundle, passing 1 as the second argument.
            string bundleId = GameStoreUtils.GetCostBundleItemIdForBuildable(_buildableMarkerData.BuildableItemName, 1);
            Dictionary<string, int> costMap = GameStoreUtils.GetCostMapForBundleId(bundleId);
            // Each cost item that is found overwrites the token sprite, so the last found entry in
            // the map's iteration order is the one shown. Missing items are logged and skipped.
            foreach (KeyValuePair<string, int> costEntry in costMap)
            {
                string itemId = costEntry.Key;
                InventoryItem inventoryItem = GameStoreData.Instance.GetItem(itemId);
                if (inventoryItem == null)
                {
                    DebugLog.LogError("Could not find cost item with id " + itemId);
                    continue;
                }

                _tokenImage.sprite = ContentManager.Instance.GetSprite(inventoryItem.ItemId);
            }

            Init();
        }

		protected override void ClosePopup(Action callback)
		{
            // The caller's callback runs first, then all default input blocks are lifted and the
            // marker camera is turned off.
            base.ClosePopup(() =>
            {
                if (callback != null)
                {
                    callback.Invoke();
                }

                // NOTE: required!
                SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);

                if (SingletonGameObject<BuildableCameraSystem>.Exists)
                {
                    SingletonGameObject<BuildableCameraSystem>.Instance.ActivateCamera(_buildableMarkerData.MarkerId, false);
                }
            });
		}
        protected override void TransitionIn(PopupAnimationState state = PopupAnimationState.EnterBuildable)
        {
            // The HUD fades out before the enter animation starts, and it fades back in after the
            // exit animation is started below.
            SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();
            base.TransitionIn(PopupAnimationState.EnterBuildable);
        }

        protected override void TransitionOut(PopupAnimationState state = PopupAnimationState.ExitBuildable)
        {
            base.TransitionOut(PopupAnimationState.ExitBuildable);
            SingletonGameObject<GameCanvas>.Instance.FadeHUDIn();
        }
    }
