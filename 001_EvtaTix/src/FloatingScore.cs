/*
 * Shows a score string on either a legacy UI Text or a TextMeshPro label and drives its animator
 * with a level trigger. Setup runs once, from OnEnable or the first Init, picks which text
 * component is used and hides it. Init starts a coroutine that waits a frame and the delay, then
 * fills the text and fires the trigger for the level. The returned time tells callers how long the
 * popup lasts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Debug = EvtaTix.Utilities.DebugLog;

public class FloatingScore : MonoBehaviour
{
    [SerializeField]
    Text _scoreText;
    [SerializeField]
    TMPro.TextMeshPro _scoreTMPro;
    [SerializeField]
    TMPro.TextMeshPro _overlayTMPro;
    [SerializeField]
    Animator _animator;
    [SerializeField]
    float _clipLength;

    /// <summary>
    /// True when TextMeshPro is in use; Setup prefers the UI Text when both are assigned.
    /// </summary>
    private bool _tmProText;
    private bool _setup;

    void OnEnable()
    {
        if (!_setup)
        {
            Setup();
        }
    }
    /// <summary>
    /// Shows the score text after the delay and plays the animation for the given level.
    /// </summary>
    /// <param name="text"> Score you want to add </param>
    /// <returns> Clip length plus delay </returns>
    public float Init(string text, int level = 1, float delay = 0f)
    {
        if (!_setup)
        {
            Setup();
        }
        StartCoroutine(ShowText(text, level, delay));

        // E.g. _clipLength 1.2 and delay 0.5 return 1.7, even when the text is later skipped.
        return (_clipLength + delay); 
    }

    IEnumerator ShowText(string text, int level, float delay = 0f)
    {
        yield return new WaitForEndOfFrame();
        bool skip = false;
        if(delay > 0)
        {
            yield return new WaitForSeconds(delay);
            // A delayed popup is dropped if a sequence is running when its wait ends; popups with
            // no delay always show.
            if(SingletonGameObject<SequenceManager>.Instance.IsSequenceRunning)
            {
                skip = true;
            }
        }
        if(!skip)
        {
            if (!_tmProText)
            {
                _scoreText.text = text;
                _scoreText.gameObject.SetActive(true);
            }
            else if (_tmProText)
            {
                _scoreTMPro.SetText(text);
                _scoreTMPro.gameObject.SetActive(true);

                // Level 3 also shows the overlay label with the same text; every other level hides
                // it.
                if(level == 3)
                {
                    _overlayTMPro.SetText(text);
                    _overlayTMPro.gameObject.SetActive(true);
                }
                else
                {
                    _overlayTMPro.gameObject.SetActive(false);
                }
            }

            // Level 2 fires the trigger "LEVEL_2".
            string levelTrigger = "LEVEL_" + level.ToString();
            _animator.SetTrigger(levelTrigger);
        }
    }

    void Setup()
    {
        if(_scoreText != null)
        {
            _tmProText = false;
            _scoreText.gameObject.SetActive(false);
        }
        else if(_scoreTMPro != null)
        {
            _tmProText = true;
            _scoreTMPro.gameObject.SetActive(false);
            _overlayTMPro.gameObject.SetActive(false);
        }
        _setup = true;
    }
}
