/*
 * Flies a pooled collect piece from a board position to an objective's item along a Bezier path,
 * then reports the collection. Init resets the shared sprite and effect state, picks a path by
 * object ID with a "DEFAULT" fallback, takes a trail effect from the pool, and starts the Swoosh
 * coroutine. Swoosh waits for the event's delay and a random takeoff delay, then tweens position,
 * rotation and scale. On arrival it plays the objective's burst, raises an audio event and the
 * original HUD event, then resets its state and returns itself to the pool. Init runs once for
 * each flight, since Swoosh hands the object back to the pool at its end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using EvtaTix.Constants;

public class CollectSwoosh : MonoBehaviour
{
    [SerializeField] GameObject _theSprite;
    [SerializeField] List<CollectBezierPath> _paths;
    [SerializeField] float _time;
    [SerializeField] float _maxRndTime;
    [SerializeField] Animator _moverAnimator;

    /// <summary>
    /// Fetched on the first Init and reused on every later flight of this pooled object.
    /// </summary>
    private SpriteRenderer _spriteRenderer;
    /// <summary>
    /// Name put in place of "$COLOR$" in the trail and burst effect names; stays "Blue" when the
    /// piece color is not a regular color.
    /// </summary>
    private string _colorName;
    /// <summary>
    /// Pooled trail effect parented under this object for one flight; null when no effect name
    /// applies, and handed back to the pool at the end of Swoosh.
    /// </summary>
    private PooledItem<Component> _effect;

    public void Init(BoardHUDUpdateEvent evt, BoardPieceColor color, string objectID, Vector3 origin, ObjectiveItemComponent objective,
        string specialEffectName = null, string specialUIBurstName = null, bool noSprite = false)
    {
        if(_spriteRenderer == null)
        {
            _spriteRenderer = _theSprite.GetComponent<SpriteRenderer>();
        }
        // The sprite stays hidden until Swoosh's first delay has passed, so the piece does not
        // show at the origin while it waits.
        _theSprite.SetActive(false);
        transform.position = origin;
        _colorName = "Blue";
        _effect = null;
        if (BoardPieceUtilities.IsRegularColor(color))
        {
            _colorName = color.ToString();
        }
        // A path named after the object ID wins, otherwise the "DEFAULT" entry is used; the list
        // needs a "DEFAULT" path for IDs with no path of their own.
        CollectBezierPath finalPath = null;
        if(objectID != null)
        {
            finalPath = _paths.Find(p => p.Name == objectID);
            if(!noSprite)
            {
                Sprite sprite = ContentManager.Instance.GetSprite(objectID);
                _spriteRenderer.sprite = sprite;
            }
        }
        if(finalPath == null)
        {
            finalPath = _paths.Find(p => p.Name == "DEFAULT");
        }
        // Regular pieces always get the color trail, which replaces any specialEffectName passed
        // in.
        if(BoardPieceUtilities.IsRegularPieceID(objectID))
        {
            specialEffectName = Constants.PieceCollectTrailName.Replace("$COLOR$", _colorName);
        }
        if(!string.IsNullOrEmpty(specialEffectName))
        {
            // The effect is parked inactive at this object's local origin and switched on only at
            // takeoff; Clear drops trail points left from its previous pooled use so no streak is
            // drawn back to that spot.
            _effect = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(specialEffectName, default(Vector3), default(Quaternion));
            _effect.MyObject.transform.SetParent(transform);
            _effect.MyObject.transform.localPosition = Vector3.zero;
            if(_effect.MyTrailRenderer != null)
            {
                _effect.MyTrailRenderer.Clear();
            }
            _effect.MyObject.SetActive(false);
        }
        if(finalPath.AnimatorController != null)
        {
            _moverAnimator.runtimeAnimatorController = finalPath.AnimatorController;
        }
        // The curve is built now from the origin and the objective's current position, before any
        // delay runs.
        StartCoroutine(Swoosh(evt, finalPath.GetPath(origin, objective.transform.position),
            objective,
            finalPath.EaseType,
            finalPath.ExtraTime,
            specialUIBurstName,
            finalPath.TargetScale));
    }

    private IEnumerator Swoosh(BoardHUDUpdateEvent evt, LTBezierPath path, ObjectiveItemComponent objective,
        LeanTweenType easeType, float extraTime, string specialUIBurstName, Vector3 targetScale)
    {
        // Flight length shared by move, rotation and scale; e.g. _time 0.5 and ExtraTime 0.2 give
        // 0.7 seconds.
        float time = _time + extraTime;
        // Random delay between 0 and _maxRndTime that staggers the takeoff of pieces collected
        // together.
        float rndTakeoffDelay = SingletonGameObject<RandomNumberManager>.Instance.Range(0f, _maxRndTime, false);
        if (evt.Delay > 0f)
        {
            yield return new WaitForSeconds(evt.Delay);
        }
        _theSprite.SetActive(true);
        // The sprite starts at the rotation of the piece it came from and unwinds to zero over the
        // flight; the rotation tween carries the same random delay so it starts together with the
        // move.
        if (evt.OriginatedRotation != Quaternion.identity)
        {
            _theSprite.transform.localRotation = evt.OriginatedRotation;
            LeanTween.rotate(_theSprite, Vector3.zero, time).setDelay(rndTakeoffDelay);
        }
        if (rndTakeoffDelay > 0f)
        {
            yield return new WaitForSeconds(rndTakeoffDelay);
        }
        if (_effect != null)
        {
            _effect.MyObject.SetActive(true);
        }
        LeanTween.move(gameObject, path, time)
            .setEase(easeType);
        if (targetScale != Vector3.one)
        {
            LeanTween.scale(gameObject, targetScale, time)
                .setEase(easeType);
        }
        yield return new WaitForSeconds(time);

        // Only one burst plays on an objective at a time; specialUIBurstName takes the place of
        // the color-based default.
        if(!objective.HasFX)
        {
            string fxName = specialUIBurstName ?? Constants.GoalsBurstName.Replace("$COLOR$", _colorName);
            objective.PlayFX(fxName);
        }

        Events.Instance.Raise(new AudioEvent()
        {
            Event = AudioEvent.EventType.COLLECT_PIECE_TWEEN,
            Name = ((evt.SpecialId != null) ? evt.SpecialId : evt.Name)
        });
        // The original HUD event is raised only after arrival, so the HUD reacts when the piece
        // lands.
        Events.Instance.Raise(evt);
        // Sprite, animator, rotation and scale go back to their defaults so the next flight from
        // the pool starts from the same state.
        _spriteRenderer.sprite = null;
        if (_effect != null)
        {
            _effect.ReturnToPool(0f);
        }
        _moverAnimator.runtimeAnimatorController = null;
        _theSprite.transform.localScale = Vector3.one;
        _theSprite.transform.localRotation = Quaternion.identity;
        _theSprite.SetActive(false);
        transform.localScale = Vector3.one;
        SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(gameObject, 0f);
    }
}
