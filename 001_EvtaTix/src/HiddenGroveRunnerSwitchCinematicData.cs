/*
 * Shows a prop copy of a runner character at a locator during the runner-switch cinematic. Awake
 * spawns a hidden SCARLETT_FOX prop, and confirming SCARLETT_FOX as the new character swaps that
 * prop for GUY_DANGEROUS. Sequence shows, hides and then shows the prop on successive steps. Each
 * step is either a continue event or the runner-select popup transitioning out. Sequence then
 * destroys the prop and finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EvtaTix.Utilities;

public class HiddenGroveRunnerSwitchCinematicData : CinematicData
{
  
    [SerializeField]
    private Transform _scarlettLocator;

    
    private SplitScreenCharacter _character;
    /// <summary>
    /// Continue events and the runner-select popup's TransitionOut both add one, so either can open
    /// the next gate in Sequence.
    /// </summary>
    private int _nextSequenceStep;

    private void Awake()
    {
        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
        Events.Instance.AddListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);


        Events.Instance.AddListener<PopupEvent>(OnPopupEvent);

        InstancePropCharacter("SCARLETT_FOX");
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
        Events.Instance.RemoveListener<NewCharacterConfirmedEvent>(OnNewCharacterSelected);
        Events.Instance.RemoveListener<PopupEvent>(OnPopupEvent);

      
        if (_character != null)
        {
            GameObject.Destroy(_character.gameObject);
            _character = null;
        }
    }
    
    private void OnSequenceEvent(SequenceEvent eventMessage)
    {
        if (eventMessage.Event == SequenceEvent.EventType.SEQUENCE_ITEM_CONTINUE_CINEMATIC)
        {
            _nextSequenceStep++;
        }
    }

    private void OnNewCharacterSelected(NewCharacterConfirmedEvent ev)
    {
        if (ev.Character.Equals("SCARLETT_FOX"))
        {
            // Replaces the displayed prop only when the confirmed character is SCARLETT_FOX; other
            // confirmations leave it as it is.
            InstancePropCharacter("GUY_DANGEROUS");
        }
    }

    private void OnPopupEvent(PopupEvent msg)
    {
        if (msg.PopupController is RunnerSelectMapPopupController && msg.Type == PopupEvent.EventType.TransitionOut)
        {
            _nextSequenceStep++;
        }
    }

    private void InstancePropCharacter(string characterName)
    {
        // Destroys any earlier prop first, so only one stands at the locator.
        if (_character != null)
        {
            GameObject.Destroy(_character.gameObject);
            _character = null;
        }

        List<string> _allLocalCharacters = new List<string> {characterName};
        // Loads content for just this character before its prefab is requested. If the prefab is
        // missing, an error is logged and _character stays null.
        CharacterContentManager.Instance.LoadAllDataForCharacters(_allLocalCharacters);

        GameObject prefab = CharacterContentManager.Instance.GetPrefab(characterName);
        if (prefab == null)
        {
            DebugLog.LogError("Failed to get character prefab.");
            return;
        }

        GameObject character = GameObject.Instantiate(prefab, _scarlettLocator.position, Quaternion.identity) as GameObject;
        // Parents the prop to the locator and resets its local rotation, so it takes the locator's
        // orientation at 1.25 times scale.
        character.transform.SetParent(_scarlettLocator);
        character.transform.localScale = Vector3.one * 1.25f;
        character.transform.localEulerAngles = Vector3.zero;

        _character = character.GetComponent<SplitScreenCharacter>();

        _character.EnableAccessories();
        // Every new prop starts inactive. A swap made while the old prop was shown leaves nothing
        // visible until Sequence next activates the new one.
        _character.gameObject.SetActive(false);
    }

    protected override IEnumerator Sequence()
    {
     
        _character.gameObject.SetActive(true);
        yield return new WaitUntil(() => _nextSequenceStep > 0);

        _character.gameObject.SetActive(false);
        yield return new WaitUntil(() => _nextSequenceStep > 1);

        _character.gameObject.SetActive(true);

        yield return new WaitUntil(() => _nextSequenceStep > 2);
        // Waits 0.25 s after the third step before the prop is removed and the cinematic finishes.
        yield return new WaitForSeconds(0.25f);

        if (_character != null)
        {
            GameObject.Destroy(_character.gameObject);
            _character = null;
        }

        SequenceFinished();
    }
}
