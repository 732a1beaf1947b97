/*
 * Binds a Slate cutscene to the running game scene and handles the clip messages that carry the
 * Info types. Awake picks the curved-world controller, subscribes GlobalMessageHandler to the
 * cutscene, and assigns the character, the companion and each configured pairing to their actor
 * groups. On the start message, input is blocked, the HUD fades out and the curved-world pivot
 * moves to the director camera. On the stop message, the pivot moves back, input is unblocked and
 * the cutscene object is destroyed. Each public handler except EndBuildableCutscene returns early
 * once a SkippingCinematic event has arrived, and OnDestroy restores input, HUD and pivot.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using Slate;
using UnityEngine;
using Match3.Utilities;

public class SlateCinematicComponent : MonoBehaviour
{
    // Local structure to hold actor group name and corresponding scene object name
    [Serializable]
    struct ActorGroupToSceneObjectPairing
    {
        public string ActorGroupName;
        public string SceneGameObjectName;
    }

    // Inspector Editting Variables
    [SerializeField]
    Cutscene _cutscene;
    // Name of the character actor group in the cutscene
    [SerializeField]
    string _characterActorGroupName;
    // Name of the companion actor group in the cutscene
    [SerializeField]
    string _companionActorGroupName;
    /// <summary>
    /// For each entry, Awake looks up the scene object by name on MapGeometryManager and sets it as
    /// the actor of the named group.
    /// </summary>
    [SerializeField]
    List<ActorGroupToSceneObjectPairing> _groupToGameObjectPairing;

    /// <summary>
    /// Dialog entries shown one after another; _currentListIndex points at the next entry to open,
    /// and the list is set to null once the last entry completes.
    /// </summary>
    List<CharacterDialogInfo.DialogInfo> _dialogInfoList = null;
    int _currentListIndex = 0;

    /// <summary>
    /// Records whether this component currently holds the Cinematic input block, so BlockAllInput
    /// acts only on a change and never unblocks twice.
    /// </summary>
    bool _blockingInput = false;

    /// <summary>
    /// Set by a SkippingCinematic event and never cleared. Once set, the handlers ignore further
    /// clip messages, and it changes what OnDestroy restores.
    /// </summary>
    bool _skippingCinematic = false;

    /// <summary>
    /// Non-null only when _swapCurvedWorldCamera was set at Awake. Its pivot follows the director
    /// camera during the cutscene and returns to the follow camera afterwards.
    /// </summary>
    VacuumShaders.CurvedWorld.CurvedWorld_Controller _curvedWorldController = null;

    [SerializeField]
    private bool _swapCurvedWorldCamera = true;

    [SerializeField]
    private bool _showHUDOnComplete = true;

    public bool SwapCurvedWorldCamera
    {
        get
        {
            return _swapCurvedWorldCamera;
        }
    }

    void Awake()
    {
        if (_swapCurvedWorldCamera)
        {
            _curvedWorldController = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName("CurvedWorldController").GetComponent<VacuumShaders.CurvedWorld.CurvedWorld_Controller>();
        }
        else
        {
            _curvedWorldController = null;
        }

        // Add the global CutsceneMessageHandler callback when cutscene is being setup.
        _cutscene.OnGlobalMessageSend += GlobalMessageHandler;

        // An empty name skips character binding. When CharacterManager is absent or returns no
        // prefab, an error is logged and the group keeps its existing actor.
        if (!string.IsNullOrEmpty(_characterActorGroupName))
        {
            // Set the character actor of the given name to the character prefab.
            GameObject character = null;
            if (SingletonGameObject<CharacterManager>.Exists)
            {
                character = SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab();
            }

            if (character != null)
            {
                _cutscene.SetGroupActorOfName(_characterActorGroupName, character);
            }
            else
            {
                DebugLog.LogError("Failed to get character prefab.");
            }
        }

        // Unlike the character path, a null companion is skipped without logging.
        if (!string.IsNullOrEmpty(_companionActorGroupName))
        {
            // Set the companion actor to the companion prefab.
            GameObject companion = SingletonGameObject<MapGeometryManager>.Instance.CompanionMover.companion;
            if (companion != null)
            {
                _cutscene.SetGroupActorOfName(_companionActorGroupName, companion);
            }
        }

        // Go through the pairing structures, searching through the scene actors to swap in the object.
        foreach (var pairing in _groupToGameObjectPairing)
        {
            // Looks up each pairing's scene object by name and binds it in list order.
            _cutscene.SetGroupActorOfName(pairing.ActorGroupName, SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(pairing.SceneGameObjectName));
        }

        // Removed again in OnDestroy.
        Events.Instance.AddListener<SkippingCinematic>(OnSkippingCinematic);
    }

    void OnDestroy()
    {
        Events.Instance.RemoveListener<SkippingCinematic>(OnSkippingCinematic);

        // Releases the Cinematic block if the component is destroyed before the stop message; when
        // nothing is blocked, BlockAllInput returns without acting.
        BlockAllInput(false);
		// When skipping, the HUD comes back even if _showHUDOnComplete is false; otherwise it
		// comes back only when that flag is set.
		if (SingletonGameObject<GameCanvas>.Exists && (_skippingCinematic || _showHUDOnComplete))
		{
			SingletonGameObject<GameCanvas>.Instance.FadeHUDIn();
		}

        if (_curvedWorldController != null && SingletonGameObject<MapGeometryManager>.Exists)
        {
            _curvedWorldController.pivotPoint = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.transform;
        }

        // Re-enables the split-screen character only when the cinematic ended without a skip.
        if (!_skippingCinematic)
        {
            EnableSplitScreenCharacter(true);
        }
    }

    private void OnSkippingCinematic(SkippingCinematic msg)
    {
        _skippingCinematic = true;
    }

    // Callback given to the cutscene in Awake. This will receive events from the
    // cutscene at whatever interval you decide, and you can use this to programmatically drive
    // how the cutscene executes.
    private void GlobalMessageHandler(string str, object obj)
    {
        // Without GameCanvas, start and stop messages are ignored, so this handler neither blocks
        // nor releases input and does not destroy the cutscene.
        if (!SingletonGameObject<GameCanvas>.Exists)
        {
            return;
        }

        if (str == "OnCutsceneStarted")
        {
            // When the cutscene begins, fade the HUD out
            BlockAllInput(true);
            SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();

            var camera = DirectorCamera.current;
            if (_curvedWorldController != null && camera != null)
            {
                _curvedWorldController.pivotPoint = camera.gameObject.transform;
            }
        }
        else if (str == "OnCutsceneStopped")
        {
            // When the cutscene stops, restore the curved world pivot, unblock input and clean up
            // the cutscene itself because we don't need it anymore.
            if (_curvedWorldController != null && SingletonGameObject<MapGeometryManager>.Exists)
            {
                _curvedWorldController.pivotPoint = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera.transform;
            }
            BlockAllInput(false);
            // Input is released and the pivot restored before the cutscene object goes away.
            Destroy(_cutscene.gameObject);
        }
    }

    public void CharacterDialog(CharacterDialogInfo dialogInfo)
    {
        if (_skippingCinematic)
        {
            return;
        }

        // With an empty list, no dialog opens and no continue event is raised from here.
        if (dialogInfo.DialogList.Count <= 0)
            return;

        // A new list resets the index, so a call during a running list replaces that list.
        _currentListIndex = 0;
        _dialogInfoList = dialogInfo.DialogList;

        OpenNextCharacterDialog();
    }

    public void EnableSplitScreenCharacter(bool enable)
    {
        if (_skippingCinematic)
        {
            return;
        }

        if (SingletonGameObject<MapGeometryManager>.Exists)
        {
            SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.EnableSplitScreenCharacter(enable);
        }
    }

    public void EnableCompanion(bool enable)
    {
        if (_skippingCinematic)
        {
            return;
        }

        if (SingletonGameObject<MapGeometryManager>.Exists)
        {
            SingletonGameObject<MapGeometryManager>.Instance.CompanionMover.EnableCompanion(enable);
        }
    }

    public void FadeScreen(ScreenFadeInfo fadeInfo)
    {
        // When there is no ScreenFader or a skip is in progress, the fade is dropped.
        if (!SingletonGameObject<ScreenFader>.Exists || _skippingCinematic)
        {
            return;
        }

        if (fadeInfo.FadeType == ScreenFadeInfo.FadeTypeParameter.FadeIn)
        {
            SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, fadeInfo.Duration);
        }
        else
        {
            SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, fadeInfo.Duration);
        }
    }

    public void SetMeshHighlight(HighlightMeshInfo highlightInfo)
    {
        if (_skippingCinematic)
        {
            return;
        }

        // Broadcasts the highlight by object name; On maps to enable = true and Off maps to false.
        Events.Instance.Raise(new EnableMeshHighlight
        {
            gameObjectName = highlightInfo.GameObjectName,
            duration = highlightInfo.Duration,
            enable = highlightInfo.Highlight == HighlightMeshInfo.HighlightType.On ? true : false,
            hideGameObjectOnDisable = highlightInfo.HideOnDisable,
            enableCinematicTouchEvent = highlightInfo.EnableCinematicTouchEvent
        });
    }

    public void OpenPopup(OpenPopupInfo popupInfo)
    {
        if (_skippingCinematic)
        {
            return;
        }

        // Both popup kinds receive RaiseCinematicContinueEvent, the same continue path that
        // dialogs use; any other type opens nothing.
        switch (popupInfo.Type)
        {
            case OpenPopupInfo.PopupType.ConfirmPopupController:
                ConfirmPopupController confirmController = SingletonGameObject<UIManager>.Instance.OpenPopup<ConfirmPopupController>();
                confirmController.Setup(popupInfo.PopupPrefab, popupInfo.HeaderTerm, popupInfo.MessageTerm, popupInfo.ButtonTerm, popupInfo.Offset, RaiseCinematicContinueEvent);
                confirmController.Init();
                break;

            case OpenPopupInfo.PopupType.NewBoosterPopup:
                NewBoosterPopupController newBoosterPopup = SingletonGameObject<UIManager>.Instance.OpenPopup<NewBoosterPopupController>();
                newBoosterPopup.Setup(popupInfo.BoosterType, RaiseCinematicContinueEvent);
                newBoosterPopup.Init();
                break;
        }
    }

    public void EnableGameObjectEventListener(EnableGameObjectInfo msg)
    {
        if (_skippingCinematic)
        {
            return;
        }

        Events.Instance.Raise(new GameObjectEnableEvent(msg.Enable, msg.GameObjectName));
    }

    public void BeginSequence(BeginSequenceInfo info)
    {
        if (_skippingCinematic)
        {
            return;
        }

        Events.Instance.Raise(new SequenceEvent
            {
                Event = SequenceEvent.EventType.SELECT_SEQUENCE,
                SequenceIdentifier = info.SequenceId,
            });
    }

    void OpenNextCharacterDialog()
    {
        // Returns before the index advances, so the entry is not consumed and no completion
        // callback follows.
        if (!SingletonGameObject<UIManager>.Exists)
        {
            return;
        }

        // Reads the entry and then advances: for three entries, successive calls read indexes 0, 1
        // and 2 and leave the index at 3.
        CharacterDialogInfo.DialogInfo info = _dialogInfoList[_currentListIndex++];

        CharacterDialogController characterDialogController = SingletonGameObject<UIManager>.Instance.OpenPopup<CharacterDialogController>();
        characterDialogController.Init();

        // Ensure that interactable character dialogs (ones that don't autodestroy)
        // will still have their interactable components enabled.
        if (!info.AutoDestroy)
        {
            characterDialogController.SetInteractablesEnabled(true);
        }

        // OnCharacterDialogComplete either opens the next entry or ends the list.
        characterDialogController.Setup(info.LocalizedTerm, OnCharacterDialogComplete, info.CanvasPosition,
            info.TailAngle, info.TailAngleOffset, info.AutoDestroy, info.AutoDestroyDelay, info.MaxWidth);
    }

    /// <summary>
    /// For three entries, completing entries 0 and 1 opens entries 1 and 2; after entry 2 the index
    /// is 3 ≥ 3, so the list is cleared and the continue event is raised.
    /// </summary>
    void OnCharacterDialogComplete()
    {
        // if we're done with the list, raise the event.  otherwise, move forward to the next dialog.
        if (_currentListIndex >= _dialogInfoList.Count)
        {
            _dialogInfoList = null;
            RaiseCinematicContinueEvent();
        }
        else
        {
            OpenNextCharacterDialog();
        }
    }

    /// <summary>
    /// WaitForDialog listens for this event to lift its time cap.
    /// </summary>
    void RaiseCinematicContinueEvent()
    {
        Events.Instance.Raise(new SequenceEvent
            {
                Event = SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC
            });
    }

    /// <summary>
    /// Should be called externally by a custom CinematicEvent to programmatically drive the cutscene.
    /// </summary>
    void Pause(bool pause)
    {
        if (pause)
        {
            _cutscene.Pause();
        }
        else
        {
            _cutscene.Resume();
        }
    }

    void BlockAllInput(bool block)
    {
        // Returns early when already in the requested state, so the start message, stop message
        // and OnDestroy block and unblock once each; if UIManager is missing, the flag stays
        // unchanged.
        if (block == _blockingInput || !SingletonGameObject<UIManager>.Exists)
        {
            return;
        }

        if (block)
        {
            SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Cinematic);
            _blockingInput = true;
        }
        else
        {
            SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Cinematic);
            _blockingInput = false;
        }
    }

    public void EndBuildableCutscene()
    {
        // Unlike the other handlers, this one raises its event even after a skip.
        Events.Instance.Raise(new BuildableCinematicEndedEvent());
    }
}
