/*
 * Plays a board feedback effect chosen by a GameFeedbackTextOptions value. It finds the matching
 * TextInfo, takes each named renderer from the pool as a child, and fires the entry's animator
 * trigger; when no renderer is named it shows the option as celebration text instead. The pooled
 * children can be trails started through InitCollectibleTrail or InitHiddenTrail. Teardown goes
 * through DestroyObject, reached from the animator's STATE_EXIT event, from FinishText, or at once
 * when the lookup fails. It fires the completion callback, returns the children to the pool, and
 * returns this object only when no text is still showing.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EvtaTix;
using EvtaTix.Enumerations;
using Debug = EvtaTix.Utilities.DebugLog;

[RequireComponent(typeof(Animator))]
public class GameBoardAnimator : MonoBehaviour
{
    [SerializeField]
    List<TextInfo> _textInfo;

    /// <summary>
    /// Pooled children taken in Init; DestroyObject returns them to the pool and empties the list.
    /// </summary>
    private List<PooledItem<Component>> _rendererGameObjects;
    private Animator _animator;
    private Action _completeCallback;
    /// <summary>
    /// While true, DestroyObject leaves this object and the celebration text in place; FinishText
    /// clears it first and then tears down.
    /// </summary>
    private bool _displayingText;
    private void Awake()
    {
        _animator = GetComponent<Animator>();
        _rendererGameObjects = new List<PooledItem<Component>>();
        _displayingText = false;
    }
    public void Init(GameFeedbackTextOptions option, Sprite customSprite = null, Action onComplete = null)
    {
        // Find returns the first entry for the option; a missing entry or trigger name tears down
        // at once, and the completion callback still fires.
        TextInfo textInfo = _textInfo.Find(x => x.feedbackID == option);
        _completeCallback = onComplete;
        if (textInfo == null)
        {
            Debug.LogError("Unable to get TextInfo for " + option.ToString());
            DestroyObject();
            return;
        }

        if (textInfo.triggerName == null)
        {
            Debug.LogError("Trigger name is null!");
            DestroyObject();
            return;
        }

        bool effectSystemActive = false;

        // Entries with empty names are skipped; if every entry is empty, the text branch below
        // runs instead of the animation.
        foreach (RendererInfo ri in textInfo.rendererInfo)
        {
            if (!string.IsNullOrEmpty(ri.RendererName))
            {
                PooledItem<Component> pItem = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(ri.RendererName, default(Vector3), default(Quaternion));
                if (customSprite != null)
                {
                    // customSprite replaces the sprite on every pooled renderer taken for this
                    // effect.
                    pItem.MyObject.GetComponent<SpriteRenderer>().sprite = customSprite;
                }
                // Passing false keeps the pooled object's local position, rotation and scale
                // relative to this object.
                pItem.MyObject.transform.SetParent(gameObject.transform, false);
                _rendererGameObjects.Add(pItem);
                effectSystemActive = true;
            }
        }

        // The listener receives every AnimatorEvent; OnAnimatorEvent keeps only those from this
        // object's animator.
        Events.Instance.AddListener<AnimatorEvent>(OnAnimatorEvent, true);
        float delay = 0f;
        if (effectSystemActive)
        {
            // Rebind puts the animator back to its default state before the trigger fires.
            _animator.Rebind();
            _animator.SetTrigger(textInfo.triggerName);
            // A non-default AdditionalText shows that text alongside the animation.
            if (textInfo.AdditionalText != default(GameFeedbackTextOptions))
            {
                _displayingText = true;
                StartCoroutine(DisplayText(textInfo.AdditionalText, true, delay)); ;

            }
        }
        else if (!effectSystemActive)
        {
            // if no renderers, display text instead
            _displayingText = true;
            StartCoroutine(DisplayText(option, true, delay));
        }
    }
    /// <summary>
    /// Start the tween animation of each pooled collectible trail,
    /// call onTweenEnds once done
    /// </summary>
    public void InitCollectibleTrail(Vector3 destination, Vector3 center, Action onTweenEnds = null)
    {
        foreach (PooledItem<Component> p in _rendererGameObjects)
        {
            if (p.MyComponent != null)
            {
                CollectibleTrail trail = p.MyComponent as CollectibleTrail;
                if (trail != null)
                {
                    trail.Init(destination, center, onTweenEnds);
                }
            }
        }
    }

    public void InitHiddenTrail(Vector3 destination, Action onTweenEnds = null)
    {
        foreach (PooledItem<Component> p in _rendererGameObjects)
        {
            if (p.MyComponent != null)
            {
                HiddenObjectTrail trail = p.MyComponent as HiddenObjectTrail;
                if (trail != null)
                {
                    trail.Init(destination, onTweenEnds);
                }
            }
        }
    }

    public void FinishText()
    {
        _displayingText = false;
        DestroyObject();
    }

    /// <summary>
    /// Word generation and animation are split by an end-of-frame wait; with callback true, this
    /// object is handed to the text system.
    /// </summary>
    private IEnumerator DisplayText(GameFeedbackTextOptions option, bool callback, float delay)
    {
        yield return new WaitForSeconds(delay);
        SingletonGameObject<CelebrationTextSystem>.Instance.CurrentWordSelection = option;
        SingletonGameObject<CelebrationTextSystem>.Instance.GenerateWord();
        yield return new WaitForEndOfFrame();
        SingletonGameObject<CelebrationTextSystem>.Instance.AnimateGeneratedWords(callback ? this : null);
    }

    private void OnAnimatorEvent(AnimatorEvent msg)
    {
        // Events from other animators are ignored, so several instances can play at once.
        if (msg.SourceAnimator != _animator)
        {
            return;
        }

        if (msg.Event == AnimatorEvent.EventType.STATE_EXIT)
        {
            DestroyObject();
        }
    }

    /// <summary>
    /// May run twice, from the animator exit and from FinishText; the callback fires only the
    /// first time.
    /// </summary>
    private void DestroyObject()
    {
        Events.Instance.RemoveListener<AnimatorEvent>(OnAnimatorEvent);
        if (_completeCallback != null)
        {
            _completeCallback();
            _completeCallback = null;
        }
        foreach (PooledItem<Component> p in _rendererGameObjects)
        {
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(p.MyObject, 0f);
        }
        _rendererGameObjects.Clear();

        // While text is showing, this object stays out of the pool until FinishText runs, which
        // clears _displayingText before calling back in here.
        if (!_displayingText)
        {
            SingletonGameObject<CelebrationTextSystem>.Instance.CleanUp();
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(gameObject, 0f);
        }
    }

    [Serializable]
    class RendererInfo
    {
        public string RendererName;
    }

    [Serializable]
    class AudioInfo
    {
        public AudioIdentifier audioId;
        public float playbackDelay;
    }

    [Serializable]
    class TextInfo
    {
        public string name;
        public GameFeedbackTextOptions feedbackID = GameFeedbackTextOptions.MatchFeedback_Shuffle;
        public string triggerName;
        public List<RendererInfo> rendererInfo;
        public List<AudioInfo> audioList;
        public GameFeedbackTextOptions AdditionalText;
    }
}
