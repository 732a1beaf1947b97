/*
 * Shows one wheel segment holding either one reward sprite or a pair. It also adds a trigger
 * collider that plays the spin tick sound when another 2D collider enters it, but only while
 * ShouldMakeSound is true.
 */
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Enumerations;
using EvtaTix.Match.Core;


public class LoginWheelRewardComponent : ComponentController
{
    [SerializeField]
    Image _onlyRewardItem;
    [SerializeField]
    Image _firstRewardItem;
    [SerializeField]
    Image _secondRewardItem;

    [SerializeField]
    public bool ShouldMakeSound;

    /// <summary>
    /// Each call adds a new BoxCollider2D to the object. Init resets ShouldMakeSound to false, so
    /// callers must turn it on after Init for ticks to play.
    /// </summary>
    public void Init(Sprite sprite, Sprite secondSprite = null)
    {
        BoxCollider2D triggerBox = gameObject.AddComponent<BoxCollider2D>();
        triggerBox.isTrigger = true;
        triggerBox.offset = new Vector2(0, -185);
        triggerBox.size = new Vector2(85, 85);
        ShouldMakeSound = false;

        if (secondSprite == null)
        {
            _onlyRewardItem.sprite = sprite;
        }
        else
        {
            _onlyRewardItem.gameObject.SetActive(false);
            // The pair layout lives under the first item's parent, so that parent is activated and
            // the single-item image is hidden.
            _firstRewardItem.transform.parent.gameObject.SetActive(true);

            _firstRewardItem.sprite = sprite;
            _secondRewardItem.sprite = secondSprite;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (ShouldMakeSound)
        {
            SingletonGameObject<AudioManager>.Instance.PlaySound(AudioIdentifier.DAILY_SPIN_TICK);
        }
    }
}
