/*
 * Shows the status of a rewarded video as a localized message that changes with each ad event.
 * Back-button dismissal is disabled and the close button is hidden in Init. The close button
 * appears only when the ad fails to initialize, show or verify, or is verified, so only those
 * outcomes let the player leave. The listener added in Init is removed in OnDestroy.
 */
using EvtaTix.Ads;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using System;

    public class PendingIncentivizedAdPopupController : PopupController
    {
        [SerializeField]
        private Text _text = null;
        [SerializeField]
        private Button _closeButton = null;

        protected override void HandleBackSoftButton()
        {
            // disable dismissing popup with back button
        }

        public InteractableUIElement Init(RewardedVideoPlacement placement)
        {
            Events.Instance.AddListener<IncentivizedAdEvent>(OnAdEvent);
            _closeButton.gameObject.SetActive(false);

            return base.Init();
        }

        public override void OnDestroy()
        {
            Events.Instance.RemoveListener<IncentivizedAdEvent>(OnAdEvent);
            base.OnDestroy();
        }

        private void OnAdEvent(IncentivizedAdEvent msg)
        {
            // Shown and Finished only change the text and keep the popup locked. Event types not
            // listed here are ignored.
            switch (msg.EventType)
            {
                case IncentivizedAdEvent.Type.IncentivizedShowFailed:
                    {
                        DebugLog.LogError("Failed to show incentivized ad");

                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Failed");
                        _closeButton.gameObject.SetActive(true);

                        break;
                    }
                case IncentivizedAdEvent.Type.IncentivizedShown:
                    {
                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Waiting");
                        break;
                    }
                case IncentivizedAdEvent.Type.IncentivizedFinished:
                    {
                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Checking");
                        break;
                    }
                case IncentivizedAdEvent.Type.IncentivizedVerifyFailed:
                    {
                        DebugLog.LogError("Incentivized verification failed");

                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Verify_Failed");
                        _closeButton.gameObject.SetActive(true);

                        break;
                    }
                // Success also reveals the close button, since the flow is finished.
                case IncentivizedAdEvent.Type.IncentivizedVerified:
                    {
                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Success");
                        _closeButton.gameObject.SetActive(true);

                        break;
                    }
                case IncentivizedAdEvent.Type.IncentivizedInitFailed:
                    {
                        DebugLog.LogError("Incentivized init failed");

                        _text.text = I2.Loc.ScriptLocalization.Get("Ads_Video_Failed");
                        _closeButton.gameObject.SetActive(true);

                        break;
                    }
            }
        }
    }
