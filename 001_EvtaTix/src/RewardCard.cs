/*
 * Shows one reward card. UpdateCard sets its sprite and an "x"-prefixed amount. TriggerAnimation
 * fires an Animator trigger and starts or cancels the presentation and flip sounds through one
 * tracked coroutine.
 */
using EvtaTix;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;
public class RewardCard : MonoBehaviour
{
    [SerializeField] private Image _image;

    [SerializeField] private Text _counter;

    [SerializeField] private Animator _animator;

    private Coroutine _audioCoroutine;

    /// <summary>
    /// Seconds to wait before the Intro sounds start; Recycle starts them with no delay.
    /// </summary>
    private readonly float INTRO_AUDIO_DELAY = 1.35f;

    public void UpdateCard(string textureID, int amount)
    {
        var texture = ContentManager.Instance.GetSprite(textureID);

        // A sprite ID that returns nothing falls back to the placeholder card sprite.
        if(texture == null)
        {
            texture = ContentManager.Instance.GetSprite("FAILED_DOWNLOAD_PLACEHOLDER_CARD");
        }
        
        _image.sprite = texture;
        _counter.text = "x" + amount;
    }

    public void TriggerAnimation(string trigger)
    {
        var isIntro = trigger == "Intro";
        if (isIntro || trigger == "Recycle" )
        {
            // Stops any pending sound sequence first, so quick repeated triggers don't queue
            // several sequences.
            if(_audioCoroutine!=null)
                StopCoroutine(_audioCoroutine);

            var delay = isIntro ? INTRO_AUDIO_DELAY : 0;
            _audioCoroutine = StartCoroutine(PlayDelayedAudio(delay));
        }
        else if (trigger == "Slam")
        {
            // Slam only cancels pending sounds and starts none.
            if (_audioCoroutine != null)
                StopCoroutine(_audioCoroutine);
        }

        _animator.SetTrigger(trigger);
    }

    private System.Collections.IEnumerator PlayDelayedAudio(float delay)
    {
        yield return new WaitForSeconds(delay);

        AudioManager.Instance.StopSound(AudioIdentifier.REWARD_CARD_PRESENTATION);
        AudioManager.Instance.PlaySound(AudioIdentifier.REWARD_CARD_PRESENTATION);

        // The flip sound follows the presentation sound by 0.35 seconds.
        yield return new WaitForSeconds(0.35f);
        
        AudioManager.Instance.PlaySound(AudioIdentifier.REWARD_CARD_FLIP);

        // Clearing the handle marks the sequence as finished.
        _audioCoroutine = null;
    }
}
