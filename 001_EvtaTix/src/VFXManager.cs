/*
 * Spawns, times and cleans up the board's visual effects, sounds and piece motions from a single
 * MonoBehaviour singleton. It pulls effect prefabs from PoolingManager by name, fills $COLOR$ and
 * $SIDE$ templates from enum names, and plays sounds through AudioManager. Most delayed work goes
 * through a few coroutine helpers (InitPrefabAfterWait, CallActionAfterWait,
 * PlayAnimationAfterWait), so callers pass a delay instead of waiting themselves, and OnDestroy
 * stops them all. Shared state is small: one piece highlight, the hinted pieces and their
 * highlights, the current camera shake, and BoardExplosionInProgress. The combo explosions set
 * that flag, and it changes the prefab StartPieceBreakingEffect picks. Several methods return
 * durations or lists of times so callers can schedule board logic around the effects.
 */
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using EZCameraShake;

using SpecialToProcess = System.Collections.Generic.Dictionary<EvtaTix.Match.Core.BoardBaseObject, EvtaTix.Match.Core.Slot>;
using EvtaTix.Enumerations;

/// <summary>
/// Reached through SingletonGameObject&lt;VFXManager&gt;.Instance. FreeSwapItem also goes through
/// that accessor, even though it could use this instance directly.
/// </summary>
public class VFXManager : SingletonGameObject<VFXManager>
{
    private enum ColorEnum
    {
        Blue,
        Green,
        Orange,
        Purple,
        Yellow
    }
    #region Privates
    /// <summary>
    /// Searched by name in GetAnimationClip. The failed branch of SwapPiece reads a clip length
    /// from here, so the fail-swap clips must be listed in this field.
    /// </summary>
    [SerializeField] private List<AnimationClip> _animationsClips;
    /// <summary>
    /// StartShake uses magnitude, roughness and fade-in. Duration schedules FinishShake, which uses
    /// fadeOut for both the fade and the camera correction.
    /// </summary>
    [SerializeField] private CameraShakeParams _cameraShakeParams;
    /// <summary>
    /// WinCelebration instantiates a fresh copy of this prefab each time. It does not come from the
    /// pool.
    /// </summary>
    [SerializeField] private GameObject _winCelebrationPrefab;

    /// <summary>
    /// Holds the one active piece highlight. StartPieceHighlight replaces it and StopPieceHighlight
    /// returns it to the pool and sets it back to null.
    /// </summary>
    private PooledParticleItem _highlightedObj;
    /// <summary>
    /// Maps each hinted piece to the clip it plays, so StopHintPieces can reset exactly that clip.
    /// Keys must stay unique until the dictionary is cleared.
    /// </summary>
    private Dictionary<BoardBaseObject, string> _hintedPieces;

    /// <summary>
    /// There is one shuffling list per feedback tier. Awake fills them from enum ranges and
    /// DisplayMatchingFeedbackTextOption reads them. The constructor argument is the same
    /// Invalid_Feedback_Item value that method treats as nothing to show.
    /// </summary>
    private ShufflingList<GameFeedbackTextOptions> _tier1FeedbackList = new ShufflingList<GameFeedbackTextOptions>(GameFeedbackTextOptions.Invalid_Feedback_Item);
    private ShufflingList<GameFeedbackTextOptions> _tier2FeedbackList = new ShufflingList<GameFeedbackTextOptions>(GameFeedbackTextOptions.Invalid_Feedback_Item);
    private ShufflingList<GameFeedbackTextOptions> _tier3FeedbackList = new ShufflingList<GameFeedbackTextOptions>(GameFeedbackTextOptions.Invalid_Feedback_Item);

    /// <summary>
    /// Highlights spawned by HintPiece. StopHintPieces returns every one of them to the pool.
    /// </summary>
    private List<PooledItem<Component>> _hintedPiecesHighlights;
    private bool _isHUDBursting = false;

    /// <summary>
    /// Holds the shake started by ShakeIt, or null when none is running. FinishShake fades it out
    /// and clears it.
    /// </summary>
    private CameraShakeInstance _currentShaker;
    #endregion
    #region Main Methods
    /// <summary>
    /// Set to true at the start of FiveAndFive, SixAndSix and FiveAndSix, and cleared by each one's
    /// scheduled reset. While it is set, StartPieceBreakingEffect uses the special breaking prefab
    /// for every piece. Overlapping combos share this one flag, so the first reset to fire clears
    /// it for all of them.
    /// </summary>
    public bool BoardExplosionInProgress { get; protected set; }

    /// <summary>
    /// Creates the hint containers and clears the explosion flag. Each feedback list is filled from
    /// its tier's enum range only if it is still empty.
    /// </summary>
    private void Awake()
    {
        _hintedPieces = new Dictionary<BoardBaseObject, string>();
        _hintedPiecesHighlights = new List<PooledItem<Component>>();

        BoardExplosionInProgress = false;

        if (_tier1FeedbackList.Count <= 0)
        {
            AddRangeToShufflingList(_tier1FeedbackList, GameFeedbackTextOptions.MatchFeedback_Tier1A, GameFeedbackTextOptions.MatchFeedback_Tier1F);
        }

        if (_tier2FeedbackList.Count <= 0)
        {
            AddRangeToShufflingList(_tier2FeedbackList, GameFeedbackTextOptions.MatchFeedback_Tier2A, GameFeedbackTextOptions.MatchFeedback_Tier2F);
        }

        if(_tier3FeedbackList.Count <= 0)
        {
            AddRangeToShufflingList(_tier3FeedbackList, GameFeedbackTextOptions.MatchFeedback_Tier3A, GameFeedbackTextOptions.MatchFeedback_Tier3F);
        }
    }

    /// <summary>
    /// Scans the list and returns the first clip whose name matches exactly. A null, empty or
    /// unmatched name returns null, so a caller that reads .length needs the clip to exist.
    /// </summary>
    public AnimationClip GetAnimationClip(string name)
    {

        if (!string.IsNullOrEmpty(name))
        {
            foreach (AnimationClip clip in _animationsClips)
            {
                if (clip.name == name)
                {
                    return clip;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the serialized list itself, not a copy. Any change a caller makes shows up in later
    /// GetAnimationClip lookups.
    /// </summary>
    public List<AnimationClip> GetAllAnimationClips()
    {
        return _animationsClips;
    }

    /// <summary>
    /// Stops every pending coroutine started here before the singleton base cleans up. This covers
    /// delayed spawns, delayed actions and the tween and swap coroutines.
    /// </summary>
    public override void OnDestroy()
    {
        StopAllCoroutines();
        base.OnDestroy();
    }

    /// <summary>
    /// Picks the prefab in priority order. A board-wide explosion in progress picks the special
    /// breaking effect. Otherwise a non-objective piece gets the normal breaking effect, and an
    /// objective piece gets the collect effect, or the colour-changing collect effect when
    /// isColorBlocker is set. isColorBlocker matters only on that last path. The colour's enum name
    /// fills $COLOR$, and the spawn waits delay seconds.
    /// </summary>
    public void StartPieceBreakingEffect(Vector3 position, BoardPieceColor color, float delay, bool isObjective, bool isColorBlocker = false)
    {
        string prefabToInitiate = null;
        if (BoardExplosionInProgress)
        {
            prefabToInitiate = Constants.PieceBreakingEffectSpecialName.Replace("$COLOR$", color.ToString());
        }
        else if (!isObjective)
        {
            prefabToInitiate = Constants.PieceBreakingEffectName.Replace("$COLOR$", color.ToString());
        }
        else
        {
            if(!isColorBlocker)
            {
                prefabToInitiate = Constants.PieceCollectEffectName.Replace("$COLOR$", color.ToString());
            }
            else
            {
                prefabToInitiate = Constants.ColorChangingPieceCollectEffectName.Replace("$COLOR$", color.ToString());
            }
        }

        StartCoroutine(InitPrefabAfterWait(prefabToInitiate, position, delay));
    }

    /// <summary>
    /// Keeps at most one highlight, releasing any previous one first. The new highlight is parented
    /// to the slot so it follows it. It joins the scrim only when a scrim is showing, the same
    /// check StopPieceHighlight makes before removing it.
    /// </summary>
    public void StartPieceHighlight(Slot slot)
    {
        if (_highlightedObj != null)
        {
            StopPieceHighlight();
        }
        _highlightedObj = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.PieceHighlightEffectName, slot.CachedTransform.position, Quaternion.identity) as PooledParticleItem;
        _highlightedObj.MyTransform.SetParent(slot.CachedTransform);

        if (SingletonGameObject<ScrimController>.Instance.ScrimState != ScrimController.ScrimStateEnum.None)
        {
            SingletonGameObject<ScrimController>.Instance.AddScrimObject(_highlightedObj.MyObject, null);
        }
    
    }
    
    /// <summary>
    /// Does nothing when no highlight exists. Whether to remove from the scrim depends on the scrim
    /// state at stop time, not the state when the highlight was added.
    /// </summary>
    public void StopPieceHighlight()
    {
        if(_highlightedObj == null)
        {
            return;
        }

        if (SingletonGameObject<ScrimController>.Instance.ScrimState != ScrimController.ScrimStateEnum.None)
        {
            SingletonGameObject<ScrimController>.Instance.RemoveScrimObject(_highlightedObj.MyObject);
        }

        _highlightedObj.ReturnToPool();
        _highlightedObj = null;
    }

    /// <summary>
    /// Returns the glow to the caller, who owns it and must return it to the pool. SwapPiece does
    /// this for the glow it attaches.
    /// </summary>
    public PooledItem<Component> InitPieceInteractionEffect(Vector3 position)
    {
        return SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.PieceInteractionGlowEffectName, position, Quaternion.identity);
    }

    /// <summary>
    /// Builds the prefab name from the colour. FloatingScore.Init returns how long the text plays,
    /// and the item is returned to the pool after that long, so callers need not track it.
    /// </summary>
    public void InitScoringTextEffect(string text, BoardPieceColor color, Vector3 position, int level)
    {
        string prefabToInitiate = Constants.PieceScoringEffectName.Replace("$COLOR$", color.ToString());
        PooledItem<Component> item = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(prefabToInitiate, position, new Quaternion());
        var floatingScoreItem = item.MyComponent as FloatingScore;

        float duration = floatingScoreItem.Init(text, level, 0);

        item.ReturnToPool(duration);
    }

    /// <summary>
    /// isCentered replaces the given position with the board centre. The pooled animator is set up
    /// with the option, optional sprite and completion callback, then returned. This method does
    /// not schedule the item's return to the pool.
    /// </summary>
    public PooledItem<Component> InitGameboardAnimationEffect(GameFeedbackTextOptions option, System.Action onComplete = null, Vector3 position = default(Vector3), bool isCentered = false, Sprite specialSprite = null)
    {
        if (isCentered)
        {
            position = SingletonGameObject<BoardManager>.Instance.BoardCenterPosition;
        }

        PooledItem<Component> item = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.BoardAnimatorEffectName, position, new Quaternion());
        var textItem = item.MyComponent as GameBoardAnimator;

        textItem.Init(option, specialSprite, onComplete);

        return item;
    }

    /// <summary>
    /// Level 1 picks the tier-one creation effect; any other level, including 0 or 3, picks tier
    /// two. The effect is registered with the piece, parented to it, and its GameObject is
    /// returned.
    /// </summary>
    public GameObject InitBonusCreationEffect(Vector3 position, BoardBaseObject parent, int level)
    {
        string prefabToInitiate = level == 1 ? Constants.Tier1BonusPieceCreationEffectName : Constants.Tier2BonusPieceCreationEffectName;
        PooledItem<Component> item = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(prefabToInitiate, position, new Quaternion());

        // Recycle pooled particles only when it's clear that the par is no longer needed (game board destroyed etc)
        parent.AddFx(item as PooledParticleItem);

        item.MyTransform.SetParent(parent.CachedTransform);

        return item.MyObject;
    }

    /// <summary>
    /// Spawns one flash per position, all after the same delay. An empty list spawns nothing.
    /// </summary>
    public void InitSlotActivationFlash(List<Vector3> positions, float delay = 0)
    {
        foreach (var pos in positions)
        {
            StartCoroutine(InitPrefabAfterWait(Constants.SlotActivatedEffectName, pos, delay));
        }
    }

    /// <summary>
    /// Coroutine behind every trail method. It waits the delay if it is positive, then spawns a
    /// trail at the centre and passes the side and colour to BonusPieceTrail.Init.
    /// </summary>
    IEnumerator InitTrailWithSide(Vector3 centerPosition, BoardPieceColor color, Side side, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        var trail = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.BonusPieceTrailPrefabName, centerPosition, new Quaternion());
        var pieceTrail = trail.MyComponent as BonusPieceTrail;
        pieceTrail.Init(side, color);
    }

    /// <summary>
    /// Public wrapper that lets callers start a single-side trail without running a coroutine
    /// themselves.
    /// </summary>
    public void InitTrailWithDirection(Vector3 centerPosition, BoardPieceColor color, Side side, float delay)
    {
        StartCoroutine(InitTrailWithSide(centerPosition, color, side, delay));
    }

    /// <summary>
    /// Horizontal fires Left and Right trails, vertical fires Top and Bottom. includeBurst adds a
    /// centre burst with the same delay.
    /// </summary>
    public void InitBiDirectionTrails(Vector3 centerPosition, BoardPieceColor color, bool isHorizontal, float delay = 0, bool includeBurst = false)
    {
        if(includeBurst)
        {
            InitBonusPieceBurst(centerPosition, color, delay);
        }

        if (isHorizontal)
        {
            StartCoroutine(InitTrailWithSide(centerPosition, color, Side.Left, delay));
            StartCoroutine(InitTrailWithSide(centerPosition, color, Side.Right, delay));
        }
        else
        {
            StartCoroutine(InitTrailWithSide(centerPosition, color, Side.Top, delay));
            StartCoroutine(InitTrailWithSide(centerPosition, color, Side.Bottom, delay));
        }
    }

    /// <summary>
    /// Fires four straight trails plus one centre burst, all with the same delay. The burst is
    /// added here, not through includeBurst, so it appears only once.
    /// </summary>
    public void InitCrossTrails(Vector3 centerPosition, BoardPieceColor color, float delay = 0)
    {
        InitBonusPieceBurst(centerPosition, color, delay);
        InitBiDirectionTrails(centerPosition, color, true, delay);
        InitBiDirectionTrails(centerPosition, color, false, delay);
    }

    /// <summary>
    /// Adds the diagonals to the cross, giving eight trails and one burst, because InitXTrails adds
    /// no burst of its own.
    /// </summary>
    public void Init8WayTrails(Vector3 centerPosition, BoardPieceColor color, float delay = 0)
    {
        InitCrossTrails(centerPosition, color, delay);
        InitXTrails(centerPosition, color, delay);
    }

    /// <summary>
    /// Fires the four diagonal trails with no burst.
    /// </summary>
    public void InitXTrails(Vector3 centerPosition, BoardPieceColor color, float delay = 0)
    {
        StartCoroutine(InitTrailWithSide(centerPosition, color, Side.TopLeft, delay));
        StartCoroutine(InitTrailWithSide(centerPosition, color, Side.TopRight, delay));
        StartCoroutine(InitTrailWithSide(centerPosition, color, Side.BottomLeft, delay));
        StartCoroutine(InitTrailWithSide(centerPosition, color, Side.BottomRight, delay));
    }

    /// <summary>
    /// The centre's horizontal trails and a burst start at once; its vertical trails and a second
    /// burst follow after verticalDelay. Each enabledTrails entry adds a trail pair at its key
    /// position. True means horizontal with no delay, false means vertical after verticalDelay. For
    /// example, with verticalDelay 0.3, an entry (p, false) fires Top and Bottom trails from p at
    /// 0.3 s.
    /// </summary>
    public void Init3X3Trails(Vector3 centerPosition, BoardPieceColor color, Dictionary<Vector3,bool> enabledTrails, float verticalDelay)
    {
        const float burstDelay = 0;
        InitBiDirectionTrails(centerPosition, color, true, burstDelay, true);
        InitBiDirectionTrails(centerPosition, color, false, verticalDelay, true);

        foreach (var trail in enabledTrails)
        {
            InitBiDirectionTrails(trail.Key, color, trail.Value, trail.Value? 0 : verticalDelay);
        }
    }

    /// <summary>
    /// Staggers three waves: diagonals at 0, horizontals plus a burst at delay, and verticals plus
    /// a burst at twice delay. Entries in enabledTrails follow the same timing by orientation. With
    /// delay 0.2, diagonals fire at 0, horizontals at 0.2 and verticals at 0.4.
    /// </summary>
    public void Init3X3With8WayTrails(Vector3 centerPosition, BoardPieceColor color, Dictionary<Vector3, bool> enabledTrails, float delay)
    {
        const float burstDelay = 0;

        InitXTrails(centerPosition, color, burstDelay);
        InitBiDirectionTrails(centerPosition, color, true, delay, true);
        InitBiDirectionTrails(centerPosition, color, false, 2 * delay, true);

        foreach (var trail in enabledTrails)
        {
            InitBiDirectionTrails(trail.Key, color, trail.Value, trail.Value ? delay : 2 * delay);
        }
    }

    /// <summary>
    /// Spawns a colour-templated burst after delay. The trail methods call this when they want a
    /// burst.
    /// </summary>
    public void InitBonusPieceBurst(Vector3 position, BoardPieceColor color, float delay)
    {
        string prefabToInitiate = Constants.BonusPieceBlastBurstName.Replace("$COLOR$", color.ToString());
        StartCoroutine(InitPrefabAfterWait(prefabToInitiate, position, delay));
    }

    /// <summary>
    /// With slot activation, every affected slot flashes at delay and the explosion waits a further
    /// ExplosionPreflashDuration. Without it, affectedSlots is not read and the explosion starts at
    /// delay. The explosion prefab comes from GetAOEEffectColor, not the $COLOR$ template.
    /// </summary>
    public void InitAoe3Explosion(BoardPieceColor color, Vector3 position, List<Vector3> affectedSlots, float delay = 0, bool includeSlotActivation = true)
    {
        float animDuration = 0;
        if(includeSlotActivation)
        {
            InitSlotActivationFlash(affectedSlots, delay);
            animDuration = Constants.ExplosionPreflashDuration;
        }

        string prefabToInitiate = GetAOEEffectColor(color);
        StartCoroutine(InitPrefabAfterWait(prefabToInitiate, position, animDuration + delay));
    }

    public void InitTransformationFlash(Vector3 position, float delay = 0)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.PieceTransformationFlashName, position, delay));
    }

    /// <summary>
    /// Runs once per piece; an already activated piece is left unchanged, so two effects never
    /// stack. A null or empty effect name falls back to the default activation effect. The effect
    /// is parented to and registered with the piece before the flag is set and the activation clip
    /// plays.
    /// </summary>
    public void ActivatePiece(BoardBaseObject piece, string specialActivationEffect = null)
    {
        if (piece.IsActivated)
        {
            return;
        }

        if (string.IsNullOrEmpty(specialActivationEffect))
        {
            specialActivationEffect = Constants.PieceActivatedEffectName;
        }

        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(specialActivationEffect, piece.CachedTransform.position, new Quaternion());
        effect.MyTransform.SetParent(piece.CachedTransform);
        piece.AddFx(effect as PooledParticleItem);
        piece.IsActivated = true;
        piece.AnimationPlay(Constants.PieceActivatedAnimationName);
    }

    /// <summary>
    /// All of the work happens inside the delayed action, so the sprite appears and IsActivated
    /// becomes true only after delay. localScale is reset to one after parenting, which sizes the
    /// effect relative to the piece.
    /// </summary>
    public void ActivateMatchSix(BonusComboPiece piece, float delay)
    {
        System.Action activateAction = () =>
        {
            PooledParticleItem effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.Match6PieceActivation, piece.CachedTransform.position, new Quaternion()) as PooledParticleItem;
            effect.MyTransform.SetParent(piece.CachedTransform);
            effect.MyTransform.localScale = Vector3.one;
            piece.ShowSprite(true);
            piece.AddFx(effect);
            piece.AnimationPlay(Constants.PieceActivatedAnimationName);
            piece.IsActivated = true;
        };

        StartCoroutine(CallActionAfterWait(delay, activateAction));
    }

    /// <summary>
    /// Always stops the piece's current animation, fires the Match5Effect trigger and plays the
    /// glow sound. A golden piece on its second initiation stops there. Otherwise a golden piece
    /// gets the match-six activation effect and any other piece the colour-templated match-five
    /// effect, attached at unit local scale and registered with the piece.
    /// </summary>
    public void MatchFiveOrSixInitiation(BoardBaseObject obj, BoardPieceColor color, bool isGolden, bool isSecondTime)
    {
        obj.AnimationStop();
        obj.AnimatorTrigger("Match5Effect");

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_5_GLOW);

        if (isGolden && isSecondTime)
        {
            return;
        }

        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(isGolden ? Constants.Match6PieceActivation : Constants.Match5IdolFX.Replace("$COLOR$", color.ToString()), obj.CachedTransform.position, new Quaternion());
        effect.MyTransform.SetParent(obj.CachedTransform);
        effect.MyTransform.localScale = Vector3.one;
        obj.AddFx(effect as PooledParticleItem);
    }

    /// <summary>
    /// Returns one time per destination, in destination order, with the overall total appended
    /// last. Each time is distance divided by M5TrailSpeed plus the idol scale time; a destination
    /// 3 units away at speed 6 gives 0.5 s plus that scale time. The total adds IdolExplosionWait
    /// to the largest time, and the end effect and break sound are scheduled at the total plus
    /// delay. An empty list makes Max throw, so at least one destination is needed.
    /// </summary>
    public List<float> LaunchM5Trails(BoardBaseObject launchObj, List<Vector3> destinations, BoardPieceColor color, float delay = 0)
    {
        Vector3 launchPosition = launchObj.CachedTransform.position;
        
        List<float> distances = new List<float>();
        int numDestinations = destinations.Count;

        for (int i = 0; i < numDestinations; ++i)
        {
            float dist = (destinations[i] - launchPosition).magnitude;
            float timeToDest = (dist / Constants.M5TrailSpeed) + Constants.MatchFiveIdolScaleAnimationTime;
            distances.Add(timeToDest);
        }

        float totalDuration = distances.Max()+ Constants.IdolExplosionWait;
        distances.Add(totalDuration);

        StartCoroutine(LaunchM5TrailsWithInterval(launchObj, destinations, color, distances, delay));
        StartCoroutine(InitPrefabAfterWait(Constants.Match5End, launchPosition, totalDuration + delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_5_BREAK, totalDuration + delay);

        return distances;
    }

    /// <summary>
    /// After delay, runs the match-five initiation on the launch piece, waits the idol scale time,
    /// then fires one bezier trail per destination. All trails start from the launch position read
    /// when the coroutine began.
    /// </summary>
    private IEnumerator LaunchM5TrailsWithInterval(BoardBaseObject launchObj, List<Vector3> destinations, BoardPieceColor color, List<float> trailDurations, float delay)
    {
        Vector3 launchPosition = launchObj.CachedTransform.position;

        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        //first, play the initiation animation
        MatchFiveOrSixInitiation(launchObj, color, false, false);

        //wait for it to be over
        yield return new WaitForSeconds(Constants.MatchFiveIdolScaleAnimationTime);

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_5_LINES, delay);

        string trailName = Constants.M5IdolTrailEffectName.Replace("$COLOR$", color.ToString());

        foreach (var destination in destinations)
        {
            // IndexOf returns the first match, so a repeated destination reuses the first entry's
            // duration. Equal positions produce equal times, so the value is the same either way.
            float duration = trailDurations[destinations.IndexOf(destination)];
            
            var rocket = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(trailName, launchPosition, new Quaternion());
            (rocket.MyComponent as BezierBaseTrail).Init(destination, duration);
        }
    }

    /// <summary>
    /// Like LaunchM5Trails, returns one time per destination with a total appended last. Here the
    /// times grow by a fixed launch interval per index instead of by distance: time i is
    /// 1/BeamSpeed + i * interval + idol scale time, using the match-six interval for golden
    /// pieces. The total is count * interval + IdolExplosionWait + idol scale time. With interval
    /// 0.1 and three destinations, the third entry carries 0.2 s of stagger and the total carries
    /// 0.3 s.
    /// </summary>
    public List<float> CreateArcs(BoardBaseObject launchObj, Vector2 origin, List<BoardBaseObject> destinations, BoardPieceColor color, float delay = 0, bool isGolden = false, bool isSecondTime = false)
    {
        List<float> times = new List<float>();
        int count = destinations.Count;

        for (int i = 0; i < count; i++)
        {
            // For arc visibility!
            float time = (1 / Constants.BeamSpeed) + (i * (isGolden ? Constants.MatchSixBeamLaunchInterval : Constants.MatchFiveBeamLaunchInterval)) + Constants.MatchFiveIdolScaleAnimationTime;
            times.Add(time);
        }

        // For arc visibility!
        float totalDuration = (destinations.Count * (isGolden ? Constants.MatchSixBeamLaunchInterval : Constants.MatchFiveBeamLaunchInterval)) + Constants.IdolExplosionWait + Constants.MatchFiveIdolScaleAnimationTime;
        times.Add(totalDuration);

        StartCoroutine(CreateArcsWithInterval(launchObj, origin, destinations, color, totalDuration, delay, isGolden, isSecondTime));
        return times;
    }

    /// <summary>
    /// After delay, plays the launch sound, and runs the initiation only for golden pieces. After
    /// the idol scale time it moves the launch piece half a unit along negative z. It then pools
    /// one bolt fewer than there are destinations and passes the bolts and destinations to
    /// PointToPointSystem to perform the arc.
    /// </summary>
    private IEnumerator CreateArcsWithInterval(BoardBaseObject launchObj, Vector2 origin, List<BoardBaseObject> destinations, BoardPieceColor color, float duration, float delay, bool isGolden, bool isSecondTime)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.ROCKET_LAUNCH);

        if (isGolden)
        {
            MatchFiveOrSixInitiation(launchObj, color, isGolden, isSecondTime);
        }

        //wait for the shake
        yield return new WaitForSeconds(Constants.MatchFiveIdolScaleAnimationTime);
        launchObj.CachedTransform.position = launchObj.CachedTransform.position + new Vector3(0, 0, -.5f);

        List<Bolt> bolts = new List<Bolt>();

        for (int i = 0; i < destinations.Count - 1; i++)
        {
            var obj = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.LightningBolt, Vector3.zero, new Quaternion());
            Bolt bolt = obj.MyComponent as Bolt;

            bolts.Add(bolt);
        }

        PointToPointSystem.Instance.PerformArcEffect(color, bolts, origin, destinations, isGolden);
    }

    /// <summary>
    /// Board-wide combo. It sets BoardExplosionInProgress, plays the intro and two slot covers that
    /// return to the pool after PieceM5x2Explode, and schedules the end effect at that time. Only
    /// pieces with a regular colour that are bonus pieces or gems are activated, each after a wait
    /// proportional to its distance from the board centre. The flag clears after PieceM5x2Explode
    /// plus PieceM5x2ExplodeDelay.
    /// </summary>
    public void FiveAndFive(Vector3 originPosition, Vector3 secondPosition, List<BoardBaseObject> allPieces)
    {
        BoardExplosionInProgress = true;
        Vector3 boardCenter = SingletonGameObject<BoardManager>.Instance.BoardCenterPosition;

        StartCoroutine(InitPrefabAfterWait(Constants.Match5x2Intro, boardCenter, 0, new Quaternion(), Constants.PieceM5x2Explode));
        StartCoroutine(InitPrefabAfterWait(Constants.Match5x2End, boardCenter, Constants.PieceM5x2Explode));

        StartCoroutine(InitPrefabAfterWait(Constants.Match5x2SlotCover, originPosition, 0, new Quaternion(), Constants.PieceM5x2Explode));
        StartCoroutine(InitPrefabAfterWait(Constants.Match5x2SlotCover, secondPosition, 0, new Quaternion(), Constants.PieceM5x2Explode));
        
        // At least one piece must qualify, because Max over an empty collection throws.
        // Dictionary.Add also throws if allPieces lists the same piece twice.
        var distancesAndPieces = new Dictionary<BoardBaseObject, float>();

        foreach (BoardBaseObject piece in allPieces)
        {
            if (!BoardPieceUtilities.IsRegularColor(piece.Info.Color) || (!BoardPieceUtilities.IsBonusPiece(piece.Info.Type) && piece.Info.Type != BoardPieceType.Gem))
            {
                continue;
            }
            distancesAndPieces.Add(piece, (piece.CachedTransform.position - boardCenter).magnitude);                     
        }
        float maxDistance = distancesAndPieces.Values.Max();

        // Scales timing so the farthest piece activates at 0.8 of PieceM5x2Explode and nearer
        // pieces proportionally earlier. With PieceM5x2Explode at 2 and a farthest distance of 4,
        // the factor is 0.4. A piece 1 unit from the centre then activates at 0.4 s and the
        // farthest at 1.6 s.
        const float maxTimeAllPiecesTakesToExplode = 0.8f;
        float maxTimeByPiece = (maxTimeAllPiecesTakesToExplode * Constants.PieceM5x2Explode) / maxDistance;

        foreach( var entry in distancesAndPieces)
        {
            float time = entry.Value * maxTimeByPiece;
            var piece = entry.Key;
            // Declared per iteration, so each delayed ActivatePiece call captures its own piece
            // and effect name.
            string specialEffect = Constants.M55PieceActivationEffect.Replace("$COLOR$", piece.Info.Color.ToString());
            StartCoroutine(CallActionAfterWait(time, () => ActivatePiece(piece, specialEffect)));
        }

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_5_AND_5);

        StartCoroutine(CallActionAfterWait(Constants.PieceM5x2Explode + Constants.PieceM5x2ExplodeDelay, () => 
        { 
            BoardExplosionInProgress = false;
        }));
    }

    /// <summary>
    /// Sets the explosion flag and plays the intro animator at stage 1 or 2, returning it to the
    /// pool after the total duration. The round also decides which sound plays and when the flag
    /// clears.
    /// </summary>
    public void SixAndSix(bool isSecondRound)
    {
        BoardExplosionInProgress = true;
        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.Match6x2Intro, SingletonGameObject<BoardManager>.Instance.BoardCenterPosition, new Quaternion());
        effect.MyAnimator.SetTrigger(isSecondRound ? "Stage2" : "Stage1");
        effect.ReturnToPool(Constants.Match6x2TotalDuration);

        if (!isSecondRound)
        {
            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_6_AND_6);
        }
        else
        {
            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_6_AND_6_ROUND2);
        }

        StartCoroutine(CallActionAfterWait(isSecondRound ? Constants.Match6x2Explosion2Delay : Constants.Match6x2Explosion1Delay, () => 
        {
            BoardExplosionInProgress = false;
        }));
    }

    /// <summary>
    /// Follows the same flag pattern as the other combos. The intro returns to the pool, the
    /// match-five end effect spawns, and the flag clears, all at Match5x6Duration.
    /// </summary>
    public void FiveAndSix()
    {
        BoardExplosionInProgress = true;
        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.Match5x6Intro, SingletonGameObject<BoardManager>.Instance.BoardCenterPosition, new Quaternion());
        effect.MyAnimator.SetTrigger("Idol");
        effect.ReturnToPool(Constants.Match5x6Duration);
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MATCH_5_AND_6);

        StartCoroutine(InitPrefabAfterWait(Constants.Match5x2End, SingletonGameObject<BoardManager>.Instance.BoardCenterPosition, Constants.Match5x6Duration));

        StartCoroutine(CallActionAfterWait(Constants.Match5x6Duration, () => 
        {
            BoardExplosionInProgress = false;
        }));
    }

    /// <summary>
    /// Disables the pause button, instantiates the celebration prefab, plays the win sound and
    /// starts its win sequence. endFunc, if given, runs when the sequence reports completion. The
    /// instance is not destroyed here.
    /// </summary>
    public void WinCelebration(System.Action endFunc = null)
    {
		Events.Instance.Raise(new BoardHUDUpdateEvent() { Event = BoardHUDUpdateEvent.UpdateEvent.DISABLE_PAUSE_BUTTON });
        var winCelebrationGoT = GameObject.Instantiate(_winCelebrationPrefab);
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.WIN_CELEBRATION);
        var cpa = winCelebrationGoT.GetComponent<CharacterPowerAnimation>();

        cpa.TriggerWinSequence(() =>
        {
            if (endFunc != null)
            {
                endFunc();
            }
        });
    }

    /// <summary>
    /// A colour that is not regular falls back to blue, so $COLOR$ is always filled with a regular
    /// colour.
    /// </summary>
    public void ActivatePieceWithBeamBurst(BoardBaseObject obj, float delay, bool isMatchSix = false)
    {
        var color = obj.Info.Color;
        if (!BoardPieceUtilities.IsRegularColor(color))
        {
            color = BoardPieceColor.Blue;
        }

        StartCoroutine(ActivatePieceWithBeamBurstAfterWait(obj, color, delay, isMatchSix));
    }

    /// <summary>
    /// The hit burst always spawns, but ActivatePiece skips activation for a piece that is already
    /// activated. Match six uses a fixed effect name, while match five fills in $COLOR$.
    /// </summary>
    private IEnumerator ActivatePieceWithBeamBurstAfterWait(BoardBaseObject obj, BoardPieceColor color, float delay, bool isMatchSix = false)
    {
        if (delay > 0) { yield return new WaitForSeconds(delay); }

        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(isMatchSix ? Constants.Match6BeamHitBurst : Constants.Match5BeamHitBurst, obj.CachedTransform.position, new Quaternion());
        string specialActionEffect = null;
        if (!isMatchSix)
        {
            specialActionEffect = Constants.M5PieceActivationEffect.Replace("$COLOR$", color.ToString()) ;
        }
        else
        {
            specialActionEffect = Constants.M6PieceHitActivationEffect;
        }

        ActivatePiece(obj, specialActionEffect);
    }

    /// <summary>
    /// Spawns at a fixed world position, not relative to the board.
    /// </summary>
    public void InitShuffleWindStorm()
    {
        SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.ShuffleWindStormEffectName, new Vector3(0, -2), new Quaternion());
    }

    /// <summary>
    /// Schedules the sound through AudioManager with the same delay, keeping it in step with the
    /// burst.
    /// </summary>
    public void InitCageBlockerBurst(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.CageBurstName, position, delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BLOCKER_CAGE_BREAK, delay);
    }

    public void InitPostLevelWinTrail(Vector3 startPosition, Vector3 destination)
    {
        var trail = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.PostLevelWinCountdownTrailName, startPosition, new Quaternion());
        var bezierTrail = trail.MyComponent as BezierBaseTrail;
        bezierTrail.Init(destination, Constants.PostLevelTrailDuration);
    }

    public void InitCollectorBurst(Vector3 position)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.CollectorBurstEffectName, position));
    }

    public void InitMapBurst(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.PackagingBurstName, position, delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BLOCKER_MAP_BREAK, delay);
    }

    public void InitSandBurst(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.SandBurstName, position, delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.SAND_BREAKING, delay);
    }

    public void InitBehindBoardRockBurst(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.RocksBreakingName, position, delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.ROCK_BREAK, delay);
    }

    /// <summary>
    /// Layer 2 selects the layer-two prefab and the multilayer sound. Every other layer value uses
    /// the default pottery break prefab and sound.
    /// </summary>
    public void InitMLayeredMovableBreak(Vector3 position, float delay, int layer)
    {
        AudioIdentifier audioIdentifier = AudioIdentifier.BLOCKER_POTTERY_BREAK;
        string name = Constants.MLayeredMoveableBreakName;

        if (layer == 2)
        {
            audioIdentifier = AudioIdentifier.BLOCKER_MULTILAYER_BREAK;
            name = Constants.MLayeredMoveableLayerTwoBreakName;
        }

        StartCoroutine(InitPrefabAfterWait(name, position, delay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(audioIdentifier, delay);
    }

    public void InitColorWheelGlow(Vector3 position)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.ColorWheelGlowEffectName, position));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.COLOR_WHEEL_GLOW);
    }

    /// <summary>
    /// Only a count of 5 or 6 colours has an explosion; any other count plays nothing and returns
    /// 0. Otherwise the animation's default clip plays after delay and the explosion follows
    /// ColorWheelExplosionDelay later. The return value is the clip length, without the delay
    /// added.
    /// </summary>
    public float InitColorWheelExplosion(Vector3 position, Animation animation, int totalColor, float delay)
    {
        string prefabToInit = null;
        if (totalColor == 5)
        {
            prefabToInit = Constants.FiveColorWheelExplosionName;
        }
        else if (totalColor == 6)
        {
            prefabToInit = Constants.SixColorWheelExplosionName;
        }
        else
        {
            return 0;
        }

        StartCoroutine(PlayAnimationAfterWait(animation, animation.clip.name, delay));
        StartCoroutine(InitPrefabAfterWait(prefabToInit, position, delay + Constants.ColorWheelExplosionDelay));
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.COLOR_WHEEL_EXPLOSION, delay);

        return animation.clip.length;
    }

    /// <summary>
    /// The glow and the suitcase open clip both start after delay. The clip is skipped if the
    /// animation is already playing by then.
    /// </summary>
    public void InitSuitcaseLayerEffect(Vector3 position, Animation animation, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.SuitcaseGlowEffectName, position, delay));
        StartCoroutine(PlayAnimationAfterWait(animation, Constants.SuitcaseOpenAnimName, delay));
    }

    public void InitSuitcaseOpenGlowEffect(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.SuitcaseOpenBeamEffectName, position, delay));
    }

    /// <summary>
    /// Rotates the notification about z to face the gravity direction: Right 0°, Up 90°, Left 180°,
    /// and Down or any other value -90°.
    /// </summary>
    public void InitGravityNotifications(Vector3 position, Gravity gravity, float delay)
    {
        Quaternion rotation;
        switch (gravity)
        {
            case Gravity.Right:
                rotation = Quaternion.identity;
                break;
            case Gravity.Left:
                rotation = Quaternion.Euler(0, 0, 180);
                break;
            case Gravity.Up:
                rotation = Quaternion.Euler(0, 0, 90);
                break;
            case Gravity.Down:
            default:
                rotation = Quaternion.Euler(0, 0, -90);
                break;
        }

        StartCoroutine(InitPrefabAfterWait(Constants.GravityNotificationEffectName, position, delay, rotation));
    }

    /// <summary>
    /// Spawns immediately with no timed return. The glow is parented to the parent and registered
    /// with its BoardBaseObject, so the parent must carry that component.
    /// </summary>
    public void InitLighthouseEffect(Transform parent)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.LANTERN_ON);
        Transform t = parent;
        StartCoroutine(InitPrefabAfterWait(Constants.LighthouseGlowEffect, parent.position, 0, new Quaternion(), -1, t, true));
    }

    /// <summary>
    /// Adds a random extra wait below LighthouseBurstMaxDelay to each call and returns the time the
    /// burst ends. With delay 0.5 and a random 0.2, the sound and burst start at 0.7 s and the
    /// method returns 0.7 plus LighthouseBurstDuration.
    /// </summary>
    public float InitLighthousesBurst(Vector3 position, float delay)
    {
        delay += SingletonGameObject<RandomNumberManager>.Instance.Range(0, Constants.LighthouseBurstMaxDelay);
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.LANTERN_BREAK, delay);
        StartCoroutine(InitPrefabAfterWait(Constants.LighthouseBurstEffect, position, delay));
        return delay + Constants.LighthouseBurstDuration;
    }

    /// <summary>
    /// Shows the start sprite and plays the colour change clip at once. A third of
    /// PostActionWaitDuration later it switches to the end sprite and attaches a colour glow at
    /// unit scale. The glow has no timed return here.
    /// </summary>
    public void ColorChangingEffect(BoardBaseObject obj, Sprite startSprite, Sprite endSprite, BoardPieceColor color)
    {
        obj.UpdateSprite(startSprite);
        obj.AnimationPlay(Constants.ColorChangingAnimationName);

        StartCoroutine(CallActionAfterWait(Constants.PostActionWaitDuration / 3, () => {
            obj.UpdateSprite(endSprite);
            var glow = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.ColorChangingGlowName.Replace("$COLOR$", color.ToString()), obj.CachedTransform.position, new Quaternion());
            glow.MyTransform.SetParent(obj.CachedTransform);
            glow.MyTransform.localScale = Vector3.one;
        }));
    }

    /// <summary>
    /// Defers endFunc to the end of the current frame; a null endFunc is ignored.
    /// </summary>
    public void InitVictorySequence(System.Action endFunc)
    {
        StartCoroutine(VSequence(endFunc));
    }

    IEnumerator VSequence(System.Action endFunc)
    {
        yield return new WaitForEndOfFrame();

        if (endFunc != null)
        {
            endFunc();
        }
    }

    /// <summary>
    /// AudioManager schedules the sound with delay, while the burst and the optional matched clip
    /// run in the delayed action.
    /// </summary>
    public void InitSuitcaseCartEffect(Vector3 position, Animation animation, float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BLOCKER_TWO_BY_TWO_BREAK, delay);
        System.Action action = () =>
        {
            SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.TwoByTwoBurstEffectName, position, new Quaternion());
            if (animation != null)
            {
                animation.Play(Constants.TwoByTwoMatchedAnimation);
            }
        };

        StartCoroutine(CallActionAfterWait(delay, action));
    }

    /// <summary>
    /// Spawns the prefab on the slot after delay, parents it there, and returns it to the pool
    /// after TwoByTwoCartOffDuration.
    /// </summary>
    public void InitSuitcaseDropAnimation(Transform slot, float delay)
    {
        var duration = Constants.TwoByTwoCartOffDuration;
        StartCoroutine(InitPrefabAfterWait(Constants.TwoByTwoMatchedWithoutTweenAnimation, slot.position, delay, new Quaternion(), duration, slot));
    }

    /// <summary>
    /// Uses the same spawn, parenting and pool timing as the drop animation, and adds the
    /// completion sound at the same delay.
    /// </summary>
    public void InitSuitcaseCartOffscreenEffect(Transform slot, float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BLOCKER_TWO_BY_TWO_COMPLETED, delay);
        var duration = Constants.TwoByTwoCartOffDuration;
        StartCoroutine(InitPrefabAfterWait(Constants.TwoByTwoOffScreenEffect, slot.position, delay, new Quaternion(), duration, slot));
    }

    public void InitColorImmovableEffect(Vector3 position, BoardPieceColor color, float delay)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BLOCKER_COLOR_IMMOVABLE_BREAK, delay);
        string prefabToInitiate = Constants.ColorImmovableEffectName.Replace("$COLOR$", color.ToString());

        StartCoroutine(InitPrefabAfterWait(prefabToInitiate, position, delay));
    }

    /// <summary>
    /// Maps each booster type to its prefab and sound; an unknown type returns null without
    /// spawning. Free swap and the double row and column breakers play no sound here. The colour
    /// breaker plays its intro at once, before the pulse sound. If the prefab has no BoosterEffect
    /// component the method returns null, but the pooled object stays spawned.
    /// </summary>
    public BoosterEffect InitBoosterEffect(BoosterType type, Vector3 position, System.Action onComplete = null, System.Action onEvent = null, Transform parent = null)
    {
        string prefabToInit = null;
        AudioIdentifier idForSFX = AudioIdentifier.INVALID_AUDIO_ID;
        switch (type)
        {
            case BoosterType.SINGLE_BREAKER:
                prefabToInit = Constants.SingleBreakerBoosterEffectName;
                idForSFX = AudioIdentifier.POWER_SINGLE_BREAKER;
                break;
            case BoosterType.ROW_BREAKER:
                prefabToInit = Constants.RowBreakerBoosterEffectName;
                idForSFX = AudioIdentifier.POWER_ROW_BREAKER;
                break;
            case BoosterType.COLUMN_BREAKER:
                prefabToInit = Constants.ColumnBreakerBoosterEffectName;
                idForSFX = AudioIdentifier.POWER_COLUMN_BREAKER;
                break;
            case BoosterType.PLUS_BREAKER:
                prefabToInit = Constants.PlusBreakerBoosterEffectName;
                idForSFX = AudioIdentifier.POWER_PLUS_BREAKER;
                break;
            case BoosterType.EXPLOSION_BREAKER:
                prefabToInit = Constants.ExplosionBreakerEffectName;
                idForSFX = AudioIdentifier.POWER_EXPLOSION_BREAKER;
                break;
            case BoosterType.COLOR_BREAKER:
                prefabToInit = Constants.ColorBreakerEffectName;
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_COLOR_BREAKER_INTRO);
                idForSFX = AudioIdentifier.POWER_COLOR_BREAKER_PULSE;
                break;
            case BoosterType.X_BREAKER:
                prefabToInit = Constants.XBreakerEffectName;
                idForSFX = AudioIdentifier.POWER_X_BREAKER;
                break;
            case BoosterType.FREE_SWAP:
                prefabToInit = Constants.FreeSwapEffectName;
                break;
            case BoosterType.STAR_BREAKER:
                prefabToInit = Constants.StarBreakerEffectName;
                idForSFX = AudioIdentifier.POWER_STAR_BREAKER;
                break;
            case BoosterType.DOUBLE_ROW_BREAKER:
                prefabToInit = Constants.DoubleRowEffectName;
                break;
            case BoosterType.DOUBLE_COLUMN_BREAKER:
                prefabToInit = Constants.DoubleColumnEffectName;
                break;
            default:
                return null;
        }

        if (idForSFX != AudioIdentifier.INVALID_AUDIO_ID)
        {
            SingletonGameObject<AudioManager>.Instance.PlaySound(idForSFX);
        }
        
        var obj = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(prefabToInit, position, new Quaternion());

        if (parent != null)
        {
            obj.MyTransform.SetParent(parent);

            if(type == BoosterType.FREE_SWAP)
            {
                // Reads parent.parent, so a free-swap parent must have a parent of its own. The
                // effect joins the scrim only when that grandparent is already scrimmed.
                if (SingletonGameObject<ScrimController>.Instance.IsObjectScrimmed(parent.parent.gameObject))
                {
                    SingletonGameObject<ScrimController>.Instance.AddScrimObject(obj.MyObject, null);
                }
            }
        }

        var boosterEffect = obj.MyComponent as BoosterEffect;

        if (boosterEffect != null)
        {
            boosterEffect.Init(onComplete, onEvent);
        }
        
        return boosterEffect;
    }

    /// <summary>
    /// Searches obj and its children and returns only the first BoosterEffect found to the pool.
    /// Nothing happens if none is found.
    /// </summary>
    public void RemoveBoosterEffect(GameObject obj)
    {
        BoosterEffect effect = obj.GetComponentInChildren<BoosterEffect>();
        if (effect != null)
        {
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(effect.gameObject);
        }
    }

    /// <summary>
    /// Without an old piece, the new one appears at once. Otherwise the old piece plays its out
    /// clip and is destroyed after that clip's length, and the creation effect and new piece appear
    /// after the same time. The new piece is laid out at the slot, parented to it, and plays its in
    /// clip.
    /// </summary>
    public void BonusCreatorEffect(BoardBaseObject oldObj, BoardPieceInfo pieceToCreate, Slot parentSlot)
    {
        float time = 0;
        if (oldObj != null)
        {
            time = oldObj.AnimationPlay(Constants.BonusCreatorOutAnimationName);
            SingletonGameObject<BoardManager>.Instance.CurrentBoard.DestroyPiece(oldObj, time);
        }

        System.Action action = () =>
        {
            SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.BonusCreatorEffectName, parentSlot.CachedTransform.position, new Quaternion());
            var obj = SingletonGameObject<BoardManager>.Instance.CreatePiece(pieceToCreate, false);
            SingletonGameObject<BoardManager>.Instance.LayoutElement(obj.CachedTransform, parentSlot.CachedTransform.position, parentSlot.CachedTransform);
            obj.AnimationPlay(Constants.BonusCreatorInAnimationName);
        };

        StartCoroutine(CallActionAfterWait(time, action));
    }

    /// <summary>
    /// After delay, the renderer shows the new sprite and the fade-in plays. For a matched goggle,
    /// the Break trigger and collect effect follow 0.5 s after that.
    /// </summary>
    public void GoggleEffect(SpriteRenderer _renderer, Animation _fadeInAnim, Sprite sprite, Animator animator, float delay, bool matched)
    {
        System.Action action = () =>
        {
            _renderer.sprite = sprite;
            _fadeInAnim.Play();
        };

        StartCoroutine(CallActionAfterWait(delay, action));
        if (matched)
        {
            System.Action glassAction = () =>
            {
                animator.SetTrigger("Break");
                StartCoroutine(InitPrefabAfterWait(Constants.GoggleCollectEffect, animator.transform.position, 0));
            };

            StartCoroutine(CallActionAfterWait(delay + 0.5f, glassAction));
        }
    }

    public void InitBinocularGlow(Vector3 position, BoardPieceColor color, Quaternion rotation, float delay)
    {
        string prefabName = Constants.BinocularsEffect.Replace("$COLOR$", color.ToString());
        StartCoroutine(InitPrefabAfterWait(prefabName, position, delay, rotation));
    }

    /// <summary>
    /// Coroutine the caller yields on. A valid swap plays the over and under clips, waits until
    /// both stop, then exchanges positions and parents. A failed swap plays the fail clips, then at
    /// one third of the mover clip it plays the no-match sound and spawns a spark. It waits the
    /// remaining two thirds and leaves both pieces where they were. Piece A is raised one sort
    /// order for the whole swap.
    /// </summary>
    public IEnumerator SwapPiece(BoardBaseObject objA, BoardBaseObject objB, bool isFailed = false, System.Action OnComplete = null)
    {
        Vector3 posA = objA.CachedTransform.position;
        Vector3 posB = objB.CachedTransform.position;
        Transform parentA = objA.CachedTransform.parent;
        Transform parentB = objB.CachedTransform.parent;
        string swapOverAnimName = null;
        string swapUnderAnimName = null;
        PooledItem<Component> glow = null;
        bool playGlow = !isFailed;
        // Same x means a vertical swap (Up if A is higher); otherwise a horizontal one (Right if A
        // is further right). The floats are compared exactly, so pieces in one column need
        // identical x.
        Gravity side = posA.x == posB.x ? (posA.y > posB.y ? Gravity.Up : Gravity.Down) : (posA.x > posB.x ? Gravity.Right : Gravity.Left);

        if (!isFailed)
        {
            swapOverAnimName = Constants.PieceSwapOverAnimationName.Replace("$SIDE$", side.ToString());
            // The receiving piece animates toward the opposite side. In a failed swap, both clips
            // use the same side.
            swapUnderAnimName = Constants.PieceSwapUnderAnimationName.Replace("$SIDE$", GravityUtils.OppositeSide(side).ToString());
        }
        else
        {
            swapOverAnimName = Constants.MoverPieceFailSwapAnimationName.Replace("$SIDE$", side.ToString());
            swapUnderAnimName = Constants.ReceiverPieceFailSwapAnimationName.Replace("$SIDE$", side.ToString());
        }

        if (playGlow)
        {
            glow = InitPieceInteractionEffect(objA.CachedTransform.position);
            glow.MyTransform.SetParent(objA.CachedTransform);
        }

        IncreaseSortingOrder(objA.gameObject);
        objA.AnimationStop();
        objB.AnimationStop();
        objA.AnimationPlay(swapOverAnimName);
        objB.AnimationPlay(swapUnderAnimName);

        if (!isFailed)
        {
            while (objA.AnimationIsPlaying() || objB.AnimationIsPlaying())
            {
                yield return null;
            }
        }
        else
        {
            // The over clip must be in _animationsClips, because its length sets the timing of the
            // failed swap.
            float waitPeriod = GetAnimationClip(swapOverAnimName).length / 3;
            yield return new WaitForSeconds(waitPeriod);
            float dist = Vector3.Distance(posA, posB);
            Vector3 pos = posA;

            // Places the spark halfway to B plus a further 0.25 in B's direction, on each axis
            // that differs, at z 0. With A at (1,0) and B at (0,0), dist is 1 and the spark lands
            // at x 0.25.
            if(posA.x > posB.x)
            {
                pos = new Vector3(pos.x - dist / 2, pos.y, 0);
                pos.x -= 0.25f;
            }
            else if (posB.x > posA.x)
            {
                pos = new Vector3(pos.x + dist / 2, pos.y, 0);
                pos.x += 0.25f;
            }

            if(posA.y > posB.y)
            {
                pos = new Vector3(pos.x, pos.y - dist / 2, 0);
                pos.y -= 0.25f;
            }
            else if (posB.y > posA.y)
            {
                pos = new Vector3(pos.x, pos.y + dist / 2, 0);
                pos.y += 0.25f;
            }

            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.NO_MATCH);
            SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.FailSpark, pos, new Quaternion());

            yield return new WaitForSeconds(waitPeriod * 2);
        }

        // Only a successful swap moves the pieces: each takes the other's start position and
        // parent.
        if (!isFailed)
        {
            objA.CachedTransform.position = posB;
            objB.CachedTransform.position = posA;

            objA.CachedTransform.SetParent(parentB);
            objB.CachedTransform.SetParent(parentA);
        }

        // Undoes the earlier raise on A, so it must stay paired with IncreaseSortingOrder at the
        // same amount.
        DecreaseSortingOrder(objA.gameObject);

        if (playGlow)
        {
            glow.ReturnToPool();
        }

        if(OnComplete != null)
        {
            OnComplete();
        }
    }

    /// <summary>
    /// Returns at once if either piece is missing or destroyed. Otherwise it shows the free-swap
    /// booster effect on B, waits FreeSwapBoosterWait, and removes booster effects from both
    /// pieces. It then puts both pieces on the free-swap sorting layer with colour trails, moves
    /// them along mirrored arcs and gives each the other's parent. It plays the end clip, and after
    /// FreeSwapBoosterPostSwapDelay returns the trails and restores masks and sorting layers.
    /// </summary>
    public IEnumerator FreeSwapItem(BoardBaseObject objA, BoardBaseObject objB)
    {
        if (!objA || !objB)
        {
            yield break;
        }

        var vfxManager = SingletonGameObject<VFXManager>.Instance;

        // Add spark effect revealed during booster usage
        var pieceBParent = objB.CachedTransform;
        vfxManager.InitBoosterEffect(BoosterType.FREE_SWAP, objB.CachedTransform.position, null, null, pieceBParent);

        // Delay partly to wait for booster anims to finish
        yield return new WaitForSeconds(Constants.FreeSwapBoosterWait);

        // Booster anim may had been added to different parent in the mean time. Force swap anim to finish by manually looping through pieces
        RemoveBoosterEffect(objA.gameObject);
        RemoveBoosterEffect(objB.gameObject);

        // Update obj pos and OG parent pointers
        Vector3 posA = objA.CachedTransform.position;
        Vector3 posB = objB.CachedTransform.position;
        Transform parentA = objA.CachedTransform.parent;
        Transform parentB = objB.CachedTransform.parent;

        // Colours go through GetSwapPieceColor, so pieces without a regular colour still get a
        // trail colour to fill $COLOR$.
        var colorA = GetSwapPieceColor(objA.Info);
        var colorB = GetSwapPieceColor(objB.Info);
        string effectNameA = Constants.FreeSwapBoosterSwapTrailsEffectName.Replace("$COLOR$", colorA.ToString());
        string effectNameB = Constants.FreeSwapBoosterSwapTrailsEffectName.Replace("$COLOR$", colorB.ToString());

        // Add visuals and boost priority of pieces being swapped
        PooledItem<Component> highlightObjA = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(effectNameA, objA.CachedTransform.position, new Quaternion());
        PooledItem<Component> highlightObjB = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(effectNameB, objB.CachedTransform.position, new Quaternion());
        highlightObjA.MyTransform.SetParent(objA.CachedTransform);
        highlightObjB.MyTransform.SetParent(objB.CachedTransform);

        // These Unmask events are paired with the Mask events raised after the post-swap delay.
        Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = objA.CachedTransform });
        Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = objB.CachedTransform });

        var renderers = highlightObjA.MyObject.GetComponentsInChildren<TrailRenderer>().ToList();
        renderers.AddRange(highlightObjB.MyObject.GetComponentsInChildren<TrailRenderer>().ToList());

        // Every trail renderer from both effects moves onto the free-swap layer at sorting order
        // -1. The pieces are put on that same layer next.
        foreach (var renderer in renderers)
        {
            renderer.sortingLayerName = Constants.FreeSwapEffectsLayerName;
            renderer.sortingOrder = -1;
        }

        objA.UpdateSpriteSortingLayer(Constants.FreeSwapEffectsLayerName);
        objB.UpdateSpriteSortingLayer(Constants.FreeSwapEffectsLayerName);

        // Swap animation
        float dist = (objB.CachedTransform.position - objA.CachedTransform.position).magnitude;
        float amplitude = Mathf.Min(Constants.FreeSwapBoosterAmplitudeMultiplier * dist, Constants.FreeSwapBoosterMaxSwapAmplitude);
        Vector3 normal = new Vector3(objB.CachedTransform.position.y - objA.CachedTransform.position.y, -(objB.CachedTransform.position.x - objA.CachedTransform.position.x)).normalized * amplitude;

        // Lerp speed is capped for very short and long distance
        float totalInterpTime = Mathf.Clamp(dist / Constants.FreeSwapBoosterSwapSpeed, Constants.FreeSwapBoosterMinSwapTime, Constants.FreeSwapBoosterMaxSwapTime);

        //Play audio
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.POWER_FREE_SWAP);

        // Yielding on the nested coroutine makes the reparenting below wait until the arc has
        // finished.
        yield return StartCoroutine(SwapRoutine( objA, objB, totalInterpTime, posA, posB, normal ));

        // Assign to OG parent
        objA.CachedTransform.SetParent(parentB);
        objB.CachedTransform.SetParent(parentA);

        objA.AnimationPlay(Constants.FreeSwapBoosterSwapEndAnimName);
        objB.AnimationPlay(Constants.FreeSwapBoosterSwapEndAnimName);

        // The trails stay for the post-swap delay before they go back to the pool.
        yield return new WaitForSeconds(Constants.FreeSwapBoosterPostSwapDelay);
        highlightObjA.ReturnToPool();
        highlightObjB.ReturnToPool();

        // Revert to original sorting layer
        Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = objA.CachedTransform });
        Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = objB.CachedTransform });

        objA.UpdateSpriteSortingLayer(null);
        objB.UpdateSpriteSortingLayer(null);
    }

    BoardPieceColor GetSwapPieceColor(BoardPieceInfo info)
    {
        // Return yellow instead of MS6 rainbow color to access yellow trails.
        if (BoardPieceUtilities.IsRegularColor(info.Color))
        {
            return info.Color;
        }
        else if(info.Type == BoardPieceType.MatchSix)
        {
            return BoardPieceColor.Yellow;
        }

        // By default, use blue trail
        return BoardPieceColor.Blue;
    }

    /// <summary>
    /// Moves both objects with a smootherstep curve, t = 6x^5 - 15x^4 + 10x^3, where x is elapsed
    /// time over total time. Both arc by normal scaled by sin(pi t), in opposite directions, so the
    /// bulge peaks halfway. At x 0.25, t is about 0.104 and the offset about 0.32 of normal; at x
    /// 0.5 they are 0.5 and 1. After the loop both snap to the swapped positions exactly. Null
    /// objects are skipped.
    /// </summary>
    IEnumerator SwapRoutine(BoardBaseObject objA, BoardBaseObject objB, float totalTime, Vector3 posA, Vector3 posB, Vector3 normal, System.Action onComplete = null)
    {
        float progress = 0f;

        while (progress < totalTime)
        {
            float x = progress / totalTime;
            float t = (x* x * x * (x * (6f * x - 15f) + 10f));
            Vector3 offset = normal * Mathf.Sin(Mathf.PI * t);

            if (objA != null)
            {
                objA.transform.position = Vector3.Lerp(posA, posB, t) + offset;
            }

            if (objB != null)
            {
                objB.transform.position = Vector3.Lerp(posB, posA, t) - offset;
            }
            
            // Progress advances after the move, so the first frame draws x = 0. A totalTime of 0
            // skips the loop and snaps at once.
            progress += Time.deltaTime;
            yield return null;
        }

        if (objA != null)
        {
            objA.transform.position = posB;
        }

        if (objB != null)
        {
            objB.transform.position = posA;
        }

        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// Spawns glows at both slots at once. Each piece present is reset, unmasked, raised by 10 in
    /// sort order, and reparented to the other slot immediately, while onComplete collects the
    /// matching restores. The arc runs over 0.9 of PostActionWaitDuration with the same amplitude
    /// rule as the free swap. If both pieces are null, onComplete stays null and only the glows
    /// play.
    /// </summary>
    public void SwapperEffect(BoardBaseObject pieceA, BoardBaseObject pieceB, Transform parentA, Transform parentB, BoardPieceColor color)
    {
        string glowToInit = Constants.SwapperGlowEffect.Replace("$COLOR$", color.ToString());
        StartCoroutine(InitPrefabAfterWait(glowToInit, parentA.position));
        StartCoroutine(InitPrefabAfterWait(glowToInit, parentB.position));

        System.Action onComplete = null;

        if (pieceA != null)
        {
            pieceA.AnimationStop();
            pieceA.CachedTransform.localScale = Vector3.one;

            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = pieceA.transform });
            IncreaseSortingOrder(pieceA.gameObject, 10);
            // Delegates combine with +=, so a single callback restores both pieces.
            onComplete += () =>
            {
                Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = pieceA.transform });
                DecreaseSortingOrder(pieceA.gameObject, 10);
            };

            pieceA.CachedTransform.SetParent(parentB);
        }

        if (pieceB != null)
        {
            pieceB.AnimationStop();
            pieceB.CachedTransform.localScale = Vector3.one;

            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = pieceB.transform });
            IncreaseSortingOrder(pieceB.gameObject, 10);
            onComplete += () =>
            {
                Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = pieceB.transform });
                DecreaseSortingOrder(pieceB.gameObject, 10);
            };

            pieceB.CachedTransform.SetParent(parentA);
        }

        float dist = (parentB.position - parentA.position).magnitude;
        float amplitude = Mathf.Min(Constants.FreeSwapBoosterAmplitudeMultiplier * dist, Constants.FreeSwapBoosterMaxSwapAmplitude);
        Vector3 normal = new Vector3(parentB.position.y - parentA.position.y, -(parentB.position.x - parentA.position.x)).normalized * amplitude;
        StartCoroutine(SwapRoutine(pieceA, pieceB, Constants.PostActionWaitDuration * 0.9f, parentA.position, parentB.position, normal, onComplete));
    }

    /// <summary>
    /// Unmasks every piece and raises it by 10, then starts one move tween per piece, each 0.01 s
    /// after the previous; with 20 pieces the last starts at 0.19 s. After PieceShufflePeriodOut it
    /// waits for each piece to reach its slot, reparents it, and restores its mask and order. It
    /// then calls onComplete, which must be non-null.
    /// </summary>
    public IEnumerator ShufflePieces(Dictionary<BoardBaseObject, Slot> destinations, System.Action onComplete)
    {
        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.SHUFFLING);
        List<GameObject> objList = new List<GameObject>();
        List<Vector3> positions = new List<Vector3>();

        foreach (var pieceAndSlot in destinations)
        {
            var piece = pieceAndSlot.Key.CachedTransform;
            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = piece });
            IncreaseSortingOrder(piece.gameObject, 10);

            objList.Add(piece.gameObject);
            positions.Add(pieceAndSlot.Value.CachedTransform.position);
        }

        // Both lists are filled from the same enumeration, so index i pairs each piece with its
        // own target.
        float delay = 0;
        for (int i = 0; i < objList.Count; ++i)
        {
            LeanTween.move(objList[i], positions[i], Constants.PieceShufflePeriodOut).setEase(LeanTweenType.easeInOutCubic).setDelay(delay);
            delay += 0.01f;
        }

        yield return new WaitForSeconds(Constants.PieceShufflePeriodOut);

        foreach (var kvp in destinations)
        {
            var piece = kvp.Key;
            var slot = kvp.Value;

            // Unity's Vector3 == treats nearly equal positions as equal, so this waits until the
            // tween brings the piece onto the slot. A piece that never arrives keeps this loop
            // waiting.
            while (piece.CachedTransform.position != slot.CachedTransform.position)
            {
                yield return null;
            }

            piece.CachedTransform.SetParent(slot.CachedTransform);
            Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = piece.CachedTransform });
            DecreaseSortingOrder(piece.gameObject, 10);
        }

        onComplete();
    }

    /// <summary>
    /// Ignores a null or destroyed transform. The object snaps to startPosition first, and stays
    /// there if start and target are equal. Otherwise it follows a bezier arc over MoveDuration,
    /// unmasked and raised one sort order until the tween completes.
    /// </summary>
    public void MovePieceTo(Transform obj, Vector3 startPosition, Vector3 targetPosition)
    {
        if (!obj)
        {
            return;
        }
        
        obj.position = startPosition;

        if (startPosition == targetPosition)
        {
            return;
        }

        float yDelta = 4; // arbitrary distance to determine how high the trajectory will go
        Vector3 controlPoint1 = startPosition + new Vector3(0, yDelta);
        Vector3 controlPoint2 = targetPosition + new Vector3(0, yDelta);
        // The points follow LeanTween's start, end-control, start-control, end order. Each control
        // point sits yDelta above its own end, so the path rises before it comes down onto the
        // target.
        var lTBezierPath = new LTBezierPath(new Vector3[] { startPosition, controlPoint2, controlPoint1, targetPosition });
        Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Unmask, SpriteTransform = obj });
        IncreaseSortingOrder(obj.gameObject);

        LeanTween.move(obj.gameObject, lTBezierPath, Constants.MoveDuration)
            .setOnComplete(() => {
                Events.Instance.Raise(new SpriteMaskUpdateEvent() { EventType = SpriteMaskUpdateEvent.Type.Mask, SpriteTransform = obj });
                DecreaseSortingOrder(obj.gameObject);
            });
    }

    /// <summary>
    /// For each piece, calls board.MovePieceTo, reparents the piece to its destination slot at
    /// once, and tweens it there over half of PostActionWaitDuration. The belt texture scrolls for
    /// the same length of time.
    /// </summary>
    public void MoveConveyorBelt(float speed, SpecialToProcess piecesAndDests, Board board, Material conveyorMat)
    {
        float moveDuration = Constants.PostActionWaitDuration / 2;

        foreach (var piecesAndDest in piecesAndDests)
        {
            var piece = piecesAndDest.Key;
            var destination = piecesAndDest.Value;
            Vector3 destinationPos = destination.CachedTransform.position;
            var parent = destination.CachedTransform;
            
            board.MovePieceTo(piece, destination);
            piece.CachedTransform.SetParent(parent);
            StartCoroutine(TweenPiece(piece, destinationPos, moveDuration));
        }

        SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.MOVE_CONVEYOR_BELT);
        StartCoroutine(TweenTextureOffset(speed, moveDuration, conveyorMat));
    }

    /// <summary>
    /// Resets animation and scale first. A destination within 1.2 units is reached by a linear lerp
    /// over duration. For a farther destination the out clip plays, the piece jumps there once the
    /// clip ends, and the in clip plays. A neighbour 1 unit away slides; a slot 5 units away jumps.
    /// </summary>
    IEnumerator TweenPiece(BoardBaseObject obj, Vector3 destination, float duration)
    {
        
        obj.AnimationStop();
        obj.CachedTransform.localScale = Vector3.one;
        float startTime = Time.time;
        float endTime = Time.time + duration;
        Vector3 startPosition = obj.CachedTransform.position;

        float distance = (destination - startPosition).magnitude;
        while (Time.time < endTime)
        {
            // Distance is fixed for the whole call, so every frame takes the same branch.
            if (distance <= 1.2f)
            {
                // Tween for local movements (both near and far away from camera) 
                obj.CachedTransform.position = Vector3.Lerp(startPosition, destination, (Time.time - startTime) / duration);
            }

            else
            {
                // Only teleport animation for out of bounds roamings 
                obj.AnimationPlay(Constants.ConveyorOutAnimationName);
               
                while (obj.AnimationIsPlaying())
                {
                    yield return null;
                }
                break;
            }
            yield return null;
        }
        // Snaps to the exact destination, because the last lerp frame can stop short of t = 1.
        obj.CachedTransform.position = destination;

        if (distance > 1.2f)
        {
            // Only teleport animation for out of bounds roamings 
            obj.AnimationPlay(Constants.ConveyorInAnimationName);
        }
    }

    /// <summary>
    /// Shifts the texture's y offset down by speed per second each frame until duration has passed.
    /// With speed 2 and duration 0.5 the total shift is about 1. The material is changed in place.
    /// </summary>
    IEnumerator TweenTextureOffset(float speed, float duration, Material mat)
    {
        float end = Time.time + duration;

        while (Time.time < end)
        {
            mat.mainTextureOffset -= new Vector2(0,
                speed * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// After delay, cancels any running tween on the strip and starts the move. Returns only the
    /// tween duration, without the delay.
    /// </summary>
    public float TweenFilmStrip(GameObject filmObj, Vector3 destination, float delay)
    {
        System.Action action = () =>
        {

            if (LeanTween.isTweening(filmObj))
            {
                LeanTween.cancel(filmObj);
            }

            LeanTween.move(filmObj, destination, Constants.FilmStripTweenDuration).setEase(LeanTweenType.easeInOutSine);

        };
        StartCoroutine(CallActionAfterWait(delay, action));
        return Constants.FilmStripTweenDuration;
    }

    /// <summary>
    /// Does nothing unless the object has an Animation with the canister clip. Otherwise it plays
    /// that clip after delay, unless a clip is already playing at that moment.
    /// </summary>
    public void CanisterRollAnimation(GameObject go, float delay)
    {
        Animation animation = go.GetComponent<Animation>();
        if (animation == null || animation.GetClip(Constants.FilmCanisterAnimation) == null)
        {
            return;
        }
        StartCoroutine(PlayAnimationAfterWait(animation, Constants.FilmCanisterAnimation, delay));
    }

    /// <summary>
    /// After delay, clears the sprite and plays the tap release clip on obj. A destroyed renderer
    /// skips both.
    /// </summary>
    public void TurnColorOff(SpriteRenderer renderer, BoardBaseObject obj, float delay)
    {
        System.Action action = () =>
        {
            if (renderer == null)
            {
                return;
            }

            renderer.sprite = null;
            TapRelease(obj);
        };

        StartCoroutine(CallActionAfterWait(delay, action));
    }

    /// <summary>
    /// After delay, clears the balloon's sprite. With shouldTween, the swapped-in piece, if any,
    /// moves to the balloon's parent and is reparented there on arrival. The balloon rises one unit
    /// and is then parented to swapInSlot. Both tweens use BalloonTweenDuration.
    /// </summary>
    public void BalloonBlockerEffect(SpriteRenderer renderer, BoardBaseObject balloon, float delay, bool shouldTween, BoardBaseObject pieceToSwap, Slot swapInSlot)
    {
        System.Action action = () =>
        {
            if (renderer == null)
            {
                return;
            }

            renderer.sprite = null;
            if (shouldTween)
            {
                Transform balloonParent = balloon.transform.parent;

                if(pieceToSwap != null)
                {
                    LeanTween.move(pieceToSwap.gameObject, balloonParent.position, Constants.BalloonTweenDuration)
                        .setOnComplete(() => { pieceToSwap.transform.SetParent(balloonParent); });
                }

                Vector3 destination = balloon.transform.position + new Vector3(0, 1);
                LeanTween.move(balloon.gameObject, destination, Constants.BalloonTweenDuration)
                    .setOnComplete(() => { balloon.transform.SetParent(swapInSlot.transform); });
            }
        };

        StartCoroutine(CallActionAfterWait(delay, action));
    }

    public void InitDualColorBreakingBurst(Vector3 position, float delay)
    {
        StartCoroutine(InitPrefabAfterWait(Constants.DualColorBurst, position, delay));
    }

    /// <summary>
    /// Raises durations below MinimumScrollingDuration to that minimum. Any running tween on obj is
    /// cancelled, so the new move is the only one.
    /// </summary>
    public void ScrollTo(GameObject obj, Vector3 targetPosition, float duration, System.Action OnComplete = null)
    {
        if (duration < Constants.MinimumScrollingDuration)
        {
            duration = Constants.MinimumScrollingDuration;
        }

        if (LeanTween.isTweening(obj))
        {
            LeanTween.cancel(obj);
        }

        if (OnComplete == null)
        {
            LeanTween.move(obj, targetPosition, duration).setEase(LeanTweenType.easeInOutCubic);
        }
        else
        {
            LeanTween.move(obj, targetPosition, duration).setEase(LeanTweenType.easeInOutCubic).setOnComplete(OnComplete);
        }
    }

    /// <summary>
    /// Moves obj through each position in turn, starting each leg only when no tween is running on
    /// obj. A single leg eases in and out; with several legs the first eases in, the last eases
    /// out, and middle legs use LeanTween's default easing. durations needs an entry for every
    /// index. A repeated position resolves to its first index and reuses that entry's duration and
    /// easing.
    /// </summary>
    public IEnumerator ScrollTo(GameObject obj, List<Vector3> targetPositions, List<float> durations, System.Action onComplete = null)
    {
        foreach (var destination in targetPositions)
        {
            int idx = targetPositions.IndexOf(destination);

            if (targetPositions.Count == 1)
            {
                LeanTween.move(obj, destination, durations[idx]).setEase(LeanTweenType.easeInOutCubic);
            }
            else if (idx == 0)
            {
                LeanTween.move(obj, destination, durations[idx]).setEase(LeanTweenType.easeInCubic);
            }
            else if (idx == targetPositions.Count - 1)
            {
                LeanTween.move(obj, destination, durations[idx]).setEase(LeanTweenType.easeOutCubic);
            }
            else
            {
                LeanTween.move(obj, destination, durations[idx]);
            }

            while (LeanTween.isTweening(obj))
            {
                yield return null;
            }
        }

        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// Plays the receiver hint clip, or the side-templated clip for a mover, and records it for
    /// StopHintPieces. Dictionary.Add throws if the piece is already hinted and not yet cleared.
    /// With highlight, a highlight is pooled at the piece and parented to the piece's parent, so it
    /// does not follow the piece's clip. It joins the scrim when one is showing.
    /// </summary>
    public void HintPiece(BoardBaseObject pieceToHint, bool isMover = false, Gravity hintSide = Gravity.Up, bool highlight = false)
    {
        string animation;

        if (!isMover)
        {
            animation = Constants.PieceReceiverHintAnimationName;
        }
        else
        {
            animation = Constants.PieceMoverHintAnimationName.Replace("$SIDE$", hintSide.ToString());
        }

        pieceToHint.AnimationPlay(animation);

        _hintedPieces.Add(pieceToHint, animation);

        if (highlight)
        {
            PooledItem<Component> highlightFX;
            highlightFX = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(Constants.PieceHighlightFTUEEffectName, pieceToHint.CachedTransform.position, Quaternion.identity);
            _hintedPiecesHighlights.Add(highlightFX);

            highlightFX.MyTransform.SetParent(pieceToHint.CachedTransform.parent);

            if (SingletonGameObject<ScrimController>.Instance.ScrimState != ScrimController.ScrimStateEnum.None)
            {
                SingletonGameObject<ScrimController>.Instance.AddScrimObject(highlightFX.MyObject, null);
            }
        }
    }

    /// <summary>
    /// Resets each recorded clip on pieces that still exist and skips destroyed ones. Then returns
    /// every highlight to the pool and empties both collections.
    /// </summary>
    public void StopHintPieces()
    {
        foreach (var piece in _hintedPieces)
        {
            if (piece.Key == null)
            {
                continue;
            }

            piece.Key.AnimationReset(piece.Value);
        }

        _hintedPieces.Clear();

        foreach (var hightlight in _hintedPiecesHighlights)
        {
            hightlight.ReturnToPool();
        }

        _hintedPiecesHighlights.Clear();
    }

    /// <summary>
    /// Plays the soft landing clip for the direction on obj's Animation component, which must
    /// exist, and returns the clip name.
    /// </summary>
    public string Landing(GameObject obj, float velocity, Gravity direction)
    {
        string animation = null;
        animation = Constants.PieceSoftLandingAnimationName.Replace("$SIDE$", direction.ToString());
        obj.GetComponent<Animation>().Play(animation);
        return animation;
    }

    /// <summary>
    /// Builds the in and out clip names from the inlet and outlet sides, then runs the teleport as
    /// a coroutine.
    /// </summary>
    public void Teleport(BoardBaseObject obj, Portal entryPortal, Portal exitPortal, Transform destination, Side inletDirection, Side outletDirection, System.Action onComplete)
    {
        string PortalIn = Constants.PortalInAnimName.Replace("$SIDE$", inletDirection.ToString());
        string PortalOut = Constants.PortalOutAnimName.Replace("$SIDE$", outletDirection.ToString());
        StartCoroutine(TeleportObject(obj, destination, PortalIn, PortalOut, entryPortal, exitPortal, onComplete));
    }

    /// <summary>
    /// For an animated piece, opens and emits the entry portal and plays the in clip for its
    /// length. It then moves and reparents the piece to the destination with the portal sound, and
    /// does the same on the exit portal with the out clip. A piece without animation just moves and
    /// reparents. onComplete runs at the end in both cases and must be non-null.
    /// </summary>
    IEnumerator TeleportObject(BoardBaseObject obj, Transform destination, string PortalInAnimation, string PortalOutAnimation, Portal entryPortal, Portal exitPortal, System.Action onComplete)
    {
        if (obj.HasAnimation())
        {
            float inDuration = obj.GetClipLength(PortalInAnimation);
            float outDuration = obj.GetClipLength(PortalOutAnimation);

            entryPortal.Open();
            entryPortal.Emit();
            obj.AnimationPlay(PortalInAnimation);
            yield return new WaitForSeconds(inDuration);
            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.PORTAL_MOVE);
            obj.CachedTransform.position = destination.position;
            obj.CachedTransform.SetParent(destination);
            exitPortal.Open();
            exitPortal.Emit();
            obj.AnimationPlay(PortalOutAnimation);
            yield return new WaitForSeconds(outDuration);

        }
        else
        {
            obj.CachedTransform.position = destination.position;
            obj.CachedTransform.SetParent(destination.transform);
        }

        onComplete();
    }

    /// <summary>
    /// Returns 0 when there is no Animation component. Otherwise it plays the intro clip, plays the
    /// creation sound for match five, L, T, six and both match-four types, and returns the intro
    /// clip length for the caller's timing. Other types play the clip with no sound.
    /// </summary>
    public float BonusIntro(GameObject obj, BoardPieceType type)
    {
        Animation animation = obj.GetComponent<Animation>();
        if (animation == null)
        {
            return 0;
        }
        animation.Play(Constants.BonusIntroAnimName);
        switch (type)
        {
            case BoardPieceType.MatchFive:
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BONUS_PIECE_CREATED_MATCH_5);
                break;
            case BoardPieceType.MatchL:
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BONUS_PIECE_CREATED_MATCH_L);
                break;
            case BoardPieceType.MatchT:
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BONUS_PIECE_CREATED_MATCH_T);
                break;
            case BoardPieceType.MatchSix:
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BONUS_PIECE_CREATED_MATCH_6);
                break;
            case BoardPieceType.HMatchFour:
            case BoardPieceType.VMatchFour:
                SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.BONUS_PIECE_CREATED_MATCH_4);
                break;
        }
        return animation.GetClip(Constants.BonusIntroAnimName).length;
    }

    public void TapRelease(BoardBaseObject obj)
    {
        obj.AnimationPlay(Constants.PieceTapReleaseAnimationName);
    }

    /// <summary>
    /// After delay, plays the clip only if the Animation still exists and is not already playing a
    /// clip; otherwise nothing plays.
    /// </summary>
    IEnumerator PlayAnimationAfterWait(Animation anim, string clipName, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        if (anim == null || anim.isPlaying)
        {
            yield break;
        }

        anim.Play(clipName);
    }

    /// <summary>
    /// Invoke schedules the shake by method name, so ShakeIt and FinishShake must keep those exact
    /// names.
    /// </summary>
    public void ShakeCamera(float delay)
    {
        Invoke("ShakeIt", delay);
    }

    /// <summary>
    /// Ends any shake already running and cancels its pending FinishShake, so only one shaker is
    /// tracked at a time. DeleteOnInactive lets EZCameraShake drop the new instance once it is
    /// inactive. FinishShake is scheduled after the configured duration.
    /// </summary>
    private void ShakeIt()
    {
        if (_currentShaker != null)
        {
            CancelInvoke("FinishShake");
            FinishShake();
        }
        _currentShaker = CameraShaker.Instance.StartShake(_cameraShakeParams.magnitude, _cameraShakeParams.roughness, _cameraShakeParams.fadeIn);
        _currentShaker.DeleteOnInactive = true;
        Invoke("FinishShake", _cameraShakeParams.duration);
    }

    private void FinishShake()
    {
        // FinishShake expects _currentShaker to be set by ShakeIt. A new shake fades out the
        // earlier one before it replaces the reference.
        _currentShaker.StartFadeOut(_cameraShakeParams.fadeOut);
        _currentShaker = null;
        SingletonGameObject<BoardCamera>.Instance.CorrectShake(_cameraShakeParams.fadeOut);
    }

    /// <summary>
    /// Picks the highest tier whose threshold the multiplier reaches. With example thresholds of 2,
    /// 4 and 8, a multiplier of 5 draws from tier two. Below tier one, or when the list gives the
    /// invalid marker, onComplete runs at once. Otherwise the text animates at the board centre and
    /// onComplete runs through the animator.
    /// </summary>
    public void DisplayMatchingFeedbackTextOption(int multiplier, System.Action onComplete = null)
    {
        GameFeedbackTextOptions optionToDisplay = GameFeedbackTextOptions.Invalid_Feedback_Item;
        if (multiplier >= Constants.Tier3FeedbackMultiplier)
        {
            optionToDisplay = _tier3FeedbackList.GetNextItem(false);
        }
        else if (multiplier >= Constants.Tier2FeedbackMultiplier)
        {
            optionToDisplay = _tier2FeedbackList.GetNextItem(false);
        }
        else if (multiplier >= Constants.Tier1FeedbackMultiplier)
        {
            optionToDisplay = _tier1FeedbackList.GetNextItem(false);
        }

        if (optionToDisplay == GameFeedbackTextOptions.Invalid_Feedback_Item)
        {
            if (onComplete != null)
            {
                onComplete();
            }
            return;
        }

        InitGameboardAnimationEffect(optionToDisplay, onComplete, default(Vector3), true);
    }

    /// <summary>
    /// Public entry point to InitPrefabAfterWait, without the recycle option.
    /// </summary>
    public void SpawnEffect(string name, Vector3 position, float delay = 0, Quaternion rotation = default(Quaternion), float destroyDelay = -1, Transform parent = null)
    {
        StartCoroutine(InitPrefabAfterWait(name, position, delay, rotation, destroyDelay, parent));
    }

    /// <summary>
    /// Shared spawn coroutine. A delay of zero or less spawns during the StartCoroutine call
    /// itself. With a parent, the effect is parented to it; with recycle as well, it is registered
    /// with the parent's BoardBaseObject, which must exist. A positive destroyDelay returns the
    /// effect to the pool after that time. The default of -1 leaves its return to other code.
    /// </summary>
    private IEnumerator InitPrefabAfterWait(string name, Vector3 position, float delay = 0, Quaternion rotation = default(Quaternion), float destroyDelay = -1, Transform parent = null, bool recycle = false)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        var effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(name, position, rotation);
        
        if (parent != null)
        {
            effect.MyTransform.SetParent(parent);
        }

        if (parent != null && recycle)
        {
            parent.gameObject.GetComponent<BoardBaseObject>().AddFx(effect as PooledParticleItem);
        }

        if (destroyDelay > 0)
        {
            effect.ReturnToPool(destroyDelay);
        }
    }

    /// <summary>
    /// Shifts every active child SpriteRenderer. DecreaseSortingOrder must later be called on the
    /// same object with the same amount to restore the original orders.
    /// </summary>
    void IncreaseSortingOrder(GameObject go, int by = 1)
    {
        var childrenRenderers = go.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer renderer in childrenRenderers)
        {
            renderer.sortingOrder += by;
        }
    }
    
    void DecreaseSortingOrder(GameObject go, int by = 1)
    {
        var childrenRenderers = go.GetComponentsInChildren<SpriteRenderer>();
        foreach (var renderer in childrenRenderers)
        {
            renderer.sortingOrder -= by;
        }
    }

    /// <summary>
    /// Walks the enum values numerically from begin to end inclusive and adds only defined ones,
    /// skipping gaps. If begin were 10 and end 15 with 12 undefined, five values would be added.
    /// </summary>
    void AddRangeToShufflingList(ShufflingList<GameFeedbackTextOptions> list, GameFeedbackTextOptions rangeBegin, GameFeedbackTextOptions rangeEnd)
    {
        for (var cur = rangeBegin; cur <= rangeEnd; ++cur)
        {
            var t = typeof(GameFeedbackTextOptions);
            if (System.Enum.IsDefined(t, cur))
            {
                list.Add(cur);
            }
        }
    }

    /// <summary>
    /// Maps each regular colour to its AOE explosion prefab. Any other colour keeps the blue
    /// default.
    /// </summary>
    string GetAOEEffectColor(BoardPieceColor color)
    {
        string s = Constants.AOE3ExplosionBlueEffectName;
        switch (color)
        {
            case BoardPieceColor.Blue:
                s = Constants.AOE3ExplosionBlueEffectName;
                break;
            case BoardPieceColor.Green:
                s = Constants.AOE3ExplosionGreenEffectName;
                break;
            case BoardPieceColor.Orange:
                s = Constants.AOE3ExplosionOrangeEffectName;
                break;
            case BoardPieceColor.Purple:
                s = Constants.AOE3ExplosionPurpleEffectName;
                break;
            case BoardPieceColor.Red:
                s = Constants.AOE3ExplosionRedEffectName;
                break;
            case BoardPieceColor.Yellow:
                s = Constants.AOE3ExplosionYellowEffectName;
                break;
        }

        return s;
    }

    /// <summary>
    /// A delay of zero or less runs the action during the StartCoroutine call itself. call must be
    /// non-null.
    /// </summary>
    private IEnumerator CallActionAfterWait(float delay, System.Action call)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        call();
    }
    #endregion
}
