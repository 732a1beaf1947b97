/*
 * Flies a collected item's sprite from an origin to a target along a Bezier path, then raises the
 * HUD update event and returns itself to the pool. Init picks the path configured under the item's
 * ID, or the one named DEFAULT, applies that path's animator and starts the Swoosh coroutine.
 * Swoosh waits out the event delay and a random takeoff delay, tweens position and, if needed,
 * scale, then resets sprite, animator and scales so the pooled object can be reused by a later
 * Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using EvtaTix.SoloOnlyHUD;

public class Doober : MonoBehaviour 
{
    [SerializeField]
    private GameObject _theSprite;

    [SerializeField]
    private List<CollectBezierPath> _paths;
    
    [SerializeField]
    private float _time;

    [SerializeField]
    private float _maxRndTime;

    [SerializeField]
    private Animator _moverAnimator;

    private SpriteRenderer _spriteRenderer;
    private PooledItem<Component> _effect;

    public void Init(BoardHUDUpdateEvent evt, string objectID, Vector3 origin, Vector3 target)
    {
        // The renderer is looked up once and cached, because a pooled doober runs Init again each
        // time it is reused.
        if (_spriteRenderer == null)
        {
            _spriteRenderer = _theSprite.GetComponent<SpriteRenderer>();
        }

        // Stays hidden until Swoosh has waited out the event's delay.
        _theSprite.SetActive(false);
        
        transform.position = origin;

        CollectBezierPath path = null;
        if(objectID != null)
        {
            path = _paths.Find(p => p.Name == objectID);
            Sprite newSprite = ContentManager.Instance.GetSprite(objectID);
            _spriteRenderer.sprite = newSprite;
        }

        //use default
        if(path == null)
        {
            // Used when objectID is null or when no configured path has that name.
            path = _paths.Find(p => p.Name == "DEFAULT");
        }

        if (path.AnimatorController != null)
        {
            _moverAnimator.runtimeAnimatorController = path.AnimatorController;
        }

        StartCoroutine(Swoosh(evt, path.GetPath(origin, target), path.EaseType, path.ExtraTime, path.TargetScale, path.ExtraDelay));
    }

    IEnumerator Swoosh(BoardHUDUpdateEvent evt, LTBezierPath path, LeanTweenType easeType, float extraTime, Vector3 targetScale, float extraDelay)
    {
        float time = _time + extraTime;
        // Random wait between extraDelay and extraDelay + _maxRndTime. For example, 0.2 and 0.3
        // give a wait of 0.2 to 0.5 s, so items collected together take off staggered.
        float rndTakeoffDelay = SingletonGameObject<RandomNumberManager>.Instance.Range(extraDelay, extraDelay + _maxRndTime);

        if (evt.Delay > 0)
        {
            yield return new WaitForSeconds(evt.Delay);
        }

        _theSprite.SetActive(true);

        if (_effect != null)
        {
            _effect.MyObject.SetActive(true);
        }

        if (rndTakeoffDelay > 0)
        {
            yield return new WaitForSeconds(rndTakeoffDelay);
        }

        LeanTween.move(gameObject, path, time).setEase(easeType);

        if (targetScale != Vector3.one)
        {
            LeanTween.scale(gameObject, targetScale, time).setEase(easeType);
        }

        // Waits the full tween duration, so the audio and HUD events below fire as the sprite
        // arrives.
        yield return new WaitForSeconds(time);

        // The audio name uses SpecialId when it is set and falls back to Name.
        Events.Instance.Raise(new AudioEvent() { Event = AudioEvent.EventType.COLLECT_PIECE_TWEEN, Name = (evt.SpecialId != null) ? evt.SpecialId : evt.Name });

        Events.Instance.Raise(evt);
        // Clearing the sprite and animator and restoring scales and rotation leaves the object
        // neutral for its next Init after pooling.
        _spriteRenderer.sprite = null;
        _moverAnimator.runtimeAnimatorController = null;

        _theSprite.transform.localScale = Vector3.one;
        _theSprite.transform.localRotation = Quaternion.identity;
        _theSprite.SetActive(false);

        transform.localScale = Vector3.one;

        SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(this.gameObject);
       
    }
}
