/*
 * Plays a return-to-bridge cinematic. A spawned copy of the selected character meets the guy, the
 * guy is caught in a dynamite trap, and control passes back to the real map character. Sequence
 * gates five stages on a counter that SEQUENCE_ITEM_CONTINUE_CINEMATIC events advance, and raises
 * SEQUENCE_ITEM_CINEMATIC_PAUSED before most waits. Part 0 unparents and hides the real character
 * and spawns the copy. Part 2 reparents and reactivates the real character and destroys the copy.
 * Skipping selects the GUY_DANGEROUS character, buying its bundle first when the balance shows it
 * is not owned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using EvtaTix.Store;
using EvtaTix.Utilities;

public class HiddenGroveBridgeReturnCinematicData : CinematicData
{
    public string guyAnimatorName;
    public Transform guyLocator;

    public Transform characterLocator;
    public Transform characterDestination;
    public Transform cameraLocator;

    public string dynamiteName;

    public Transform guyTrapLocator;
    public Transform guyTrapReturnLocator;
    public Transform characterReturnLocator;

    private GameObject _dynamite;
    private Animator _guyAnimator;

    private FollowCamera _camera;

    /// <summary>
    /// Spawned copy of the selected character prefab. OnDestroy and SequencePart2 both destroy it
    /// and set it to null, so it is removed only once.
    /// </summary>
    private GameObject _character;

    private int _nextSequenceStep;

    private SplitScreenCharacter _player;

    /// <summary>
    /// Both markers are fetched once in Awake; parts 1 and 2 reuse them to place and move the map
    /// camera.
    /// </summary>
    private RegionMarkerData _highestCompletedLevel;
    private RegionMarkerData _highestUnlockedMarker;

    private void Awake()
    {
        _guyAnimator = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(guyAnimatorName).GetComponent<Animator>();

        _dynamite = SingletonGameObject<MapGeometryManager>.Instance.GetNUJGameObjectByName(dynamiteName);

        _camera = SingletonGameObject<MapGeometryManager>.Instance.FollowCamera;

        _nextSequenceStep = 0;

        _highestCompletedLevel = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestCompletedLevel();
        _highestUnlockedMarker = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion.GetHighestIncompleteUnlockedMarker();

        Events.Instance.AddListener<SequenceEvent>(OnSequenceEvent);
        Events.Instance.AddListener<SkippingCinematic>(OnSkippingCinematic);
    }

    private void OnDestroy()
    {
        Events.Instance.RemoveListener<SequenceEvent>(OnSequenceEvent);
        Events.Instance.RemoveListener<SkippingCinematic>(OnSkippingCinematic);
        // Removes the spawned copy when the cinematic object is destroyed before part 2 has done
        // so.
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

    private void OnSkippingCinematic(SkippingCinematic msg)
    {
        // A balance of zero or less counts as not owned and starts a purchase; the character is
        // then selected only in the purchase success callback.
        bool ownGuyDangerous = GameStoreData.Instance.GetItemBalance("GUY_DANGEROUS") > 0;
        if (!ownGuyDangerous)
        {
            BuyGuyDangerous();
        }
        else
        {
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter("GUY_DANGEROUS");
        }
    }

    protected override IEnumerator Sequence()
    {
        // The dynamite is shown before the first gate and hidden again partway through part 1.
        _dynamite.SetActive(true);
        SingletonGameObject<GameCanvas>.Instance.FadeHUDOut();

        yield return new WaitUntil(() => _nextSequenceStep > 0);

        // Home -> Tent
        yield return StartCoroutine(SequencePart0());
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 1);

        // Trap explode squat
        yield return StartCoroutine(SequencePart1());
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 2);

        // Reset Guy
        _guyAnimator.gameObject.SetActive(false);
        // No pause event is raised after the guy is hidden, yet this gate still needs a fourth
        // continue before the character is reset.
        yield return new WaitUntil(() => _nextSequenceStep > 3);

        // Reset character for finale
        _player = SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.UnparentCharacter();

        // Animate -> Pause -> Skip or Go Next -> Continue
        Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_CINEMATIC_PAUSED });
        yield return new WaitUntil(() => _nextSequenceStep > 4);

        // Transition back to previous game state
        yield return StartCoroutine(SequencePart2());
        SequenceFinished();
    }

    protected IEnumerator SequencePart0()
    {
        // Fades to opaque over 0.75 s and waits 1 s, so the swap to the spawned character and the
        // cinematic camera happens behind a fully dark screen.
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0.75f);

        yield return new WaitForSeconds(1f);

        _player = SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.UnparentCharacter();
        _player.gameObject.SetActive(false);

        // Spawns a separate instance of the selected character's prefab at 1.25 times scale,
        // facing the guy, while the real map character stays inactive.
        _character = GameObject.Instantiate(SingletonGameObject<CharacterManager>.Instance.GetSelectedCharacterPrefab());
        _character.transform.position = characterLocator.position;
        _character.transform.LookAt(guyLocator);

        _character.transform.localScale = Vector3.one * 1.25f;

        _camera.MoveCamera(cameraLocator, 0f);

        _guyAnimator.gameObject.SetActive(true);
        _guyAnimator.transform.position = guyLocator.transform.position;
        _guyAnimator.transform.LookAt(characterLocator);

        _guyAnimator.SetBool("isInCinematic", true);

        // Waits for the end of the frame so the new positions are in place before the fade back
        // in.
        yield return new WaitForEndOfFrame();

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);

        yield return new WaitForSeconds(1f);
    }

    protected IEnumerator SequencePart1()
    {
        SingletonGameObject<ScreenFader>.Instance.FadeOutToOpaque(null, 0.75f);

        yield return new WaitForSeconds(1f);

        // While the screen is dark, moves the map camera to the highest unlocked marker and
        // reattaches the follow camera to the mover at once.
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveInstantly(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(_highestUnlockedMarker.MarkerId), 0f);
        _guyAnimator.transform.position = guyTrapLocator.position;
        _guyAnimator.transform.rotation = guyLocator.rotation;

        _guyAnimator.SetTrigger("dynamite");

        _character.transform.position = characterReturnLocator.position;
        _character.transform.rotation = characterReturnLocator.rotation;

        _camera.AttachToCameraMover(0f);

        yield return new WaitForEndOfFrame();

        SingletonGameObject<ScreenFader>.Instance.FadeInToTransparent(null, 0.75f);

        // Holds 3.5 s after the fade-in starts, then plays the guy's exit animation and starts a
        // 2.5 s camera pan to the highest completed level.
        yield return new WaitForSeconds(3.5f);

        _guyAnimator.SetTrigger("R1_exit_squat");
        _dynamite.SetActive(false);

        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveByTime(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(_highestCompletedLevel.MarkerId), 2.5f);

        yield return new WaitForSeconds(1.5f);

        // The 1 s move ends in an idle trigger. Counting every wait, this part runs about 8 s from
        // fade-out to its end.
        LeanTween.move(_guyAnimator.gameObject, guyTrapReturnLocator.position, 1f).setOnComplete(() => { _guyAnimator.SetTrigger("idle"); });
        LeanTween.rotate(_guyAnimator.gameObject, guyTrapReturnLocator.eulerAngles, 0.25f);

        yield return new WaitForSeconds(2f);
    }

    protected IEnumerator SequencePart2()
    {
        // Puts the real character back under the character mover and shows it before sending it
        // toward the highest unlocked marker.
        _player.transform.SetParent(SingletonGameObject<MapGeometryManager>.Instance.CharacterMover.transform);
        _player.gameObject.SetActive(true);
        Events.Instance.Raise(new RunToLevelMarkerEvent(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(_highestUnlockedMarker.MarkerId)));
        SingletonGameObject<MapGeometryManager>.Instance.CameraMover.MoveByTime(SingletonGameObject<MapGeometryManager>.Instance.GetMapMarkersById(_highestUnlockedMarker.MarkerId), 2f);

        // The 2 s wait matches the 2 s camera move, so the spawned copy is destroyed once the pan
        // ends.
        yield return new WaitForSeconds(2f);

        if (_character != null)
        {
            GameObject.Destroy(_character.gameObject);
            _character = null;
        }
    }
    private void BuyGuyDangerous()
    {
        string packageID = GameStoreUtils.GetBundleIdForOutfit("GUY_DANGEROUS");
        // Requests the GUY_DANGEROUS bundle with the player's current hard-currency balance.
        // Success selects that character; failure only logs an error.
        SingletonGameObject<PlayerPersistenceManager>.Instance.RequestBuyCharacterBundle(packageID, GameStoreData.Instance.GetHardCurrencyBalance(), () =>
        {
            SingletonGameObject<CharacterManager>.Instance.SetSelectedCharacter("GUY_DANGEROUS");
        }, () =>
        {
            DebugLog.LogError("Unable to purchase character");
        });
    }
}
