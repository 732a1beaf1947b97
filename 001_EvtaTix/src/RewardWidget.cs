/*
 * Presents one reward as an animated panel. SlideInText takes the style, title, description and
 * icon from the item ID. SetProgress then reads the store balance and shows one of three displays.
 * Currency rewards count up from the previous balance. Buildable pieces and character tokens fill
 * a bar toward a bundle cost, and a token can raise an unlock announcement. SetStyle must run
 * before SetProgress, since SetProgress branches on the stored style.
 */
using EvtaTix;
using EvtaTix.Constants;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using EvtaTix.Enumerations;
using EvtaTix.Store;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class RewardWidget : MonoBehaviour
{
    [Header("Reward:")]
    [SerializeField] private Text _announcementText;
    [SerializeField] private Animator _announcementTextAnimator;
    [SerializeField] private Text _title;
    [SerializeField] private Text _description;
    [SerializeField] private AudioSource _progressTickAudio;

    private Animator _thisAnim;
    /// <summary>
    /// Written by SetStyle and read by SetProgress to choose between the count-up and the progress
    /// bar.
    /// </summary>
    private RewardWidgetStyle _currentStyle;

    [Header("Character Progress:")]
    [SerializeField] private Progressbar _progressBar;
    [SerializeField] private Image _fillBar;
    [SerializeField] private Sprite _fillBarYellow;
    [SerializeField] private Sprite _fillBarBlue;

    [Header("Currency Counter:")]
    [SerializeField] private GameObject _currencyProgressBar;
    [SerializeField] private Text _currencyProgressBarText;
    [SerializeField] private Image _currencyIcon;

    [Header("Outfit Progress:")]
    [SerializeField] private GameObject _outfitProgressBar;
    [SerializeField] private Image _outfitProgressBarImageGreen;
    [SerializeField] private Image _outfitProgressBarImageYellow;
    [SerializeField] private Text _outfitProgressBarText;

    /// <summary>
    /// True only when the last SetProgress found a token balance at or above its target;
    /// SlideInText reads it to decide whether to animate the announcement.
    /// </summary>
    public bool DisplayAnnouncement { get; private set; }

	/// <summary>
	/// Clears all texts before the first reward and caches this GameObject's Animator for
	/// PlayAnimation.
	/// </summary>
	private void Awake()
    {
        _title.text = string.Empty;
        _description.text = string.Empty;
        _announcementText.text = string.Empty;

        DisplayAnnouncement = false;

        _thisAnim = GetComponent<Animator>();
    }

    public void SetStyle(RewardWidgetStyle newStyle, string title, string description, Sprite fixedCountIcon = null)
    {
        _currentStyle = newStyle;
        _title.text = title;
        _description.text = description;

        // A null icon hides the currency icon, so an icon from an earlier reward does not stay
        // visible.
        if (fixedCountIcon != null)
        {
            _currencyIcon.sprite = fixedCountIcon;
            _currencyIcon.gameObject.SetActive(true);
        }
        else
        {
            _currencyIcon.gameObject.SetActive(false);
        }
    }

    protected void SetProgress(int earned, string itemID, float barDelay = 0f)
    {
        // Resets the announcement on every call so an earlier unlock message is not carried over.
        _announcementText.text = string.Empty;
        DisplayAnnouncement = false;

        if (_currentStyle == RewardWidgetStyle.TotalCount)
        {
            // Without store data the total is the earned amount itself, so the count runs from 0
            // up to earned.
            var nextValue = earned;
            if(GameManager.Exists && GameManager.Instance.StoreData != null)
            {
                nextValue = GameStoreData.Instance.GetItemBalance(itemID);
            }
            ShowCurrencyBar(nextValue,earned);
        }
        else
        {
            if (GameManager.Exists && GameManager.Instance.StoreData != null)
            {
                var nextValue = GameStoreData.Instance.GetItemBalance(itemID);

                // -1 means no target was found. Then no progress bar is shown, only the outfit
                // count for tokens.
                var target = -1;

                var ifOutfitMilestone = false;

                if (itemID.Contains("BUILDABLE"))
                {
                    // A piece's cost comes from its bundle, found by swapping _PIECE for _BUNDLE
                    // in the ID, and is keyed by the piece ID.
                    var bundleInfo = GameStoreData.Instance.GetBundleInfo(itemID.Replace("_PIECE", "_BUNDLE"));
                    target = bundleInfo.CostMap[itemID];
                }
                else if (itemID.Contains("TOKEN"))
                {
                    ifOutfitMilestone = true;
                    // The ID without _TOKEN names the outfit. If that outfit is owned, the target
                    // is the cheapest unowned outfit milestone; if not, it is the cost in the
                    // matching _PACK bundle.
                    var ownsExpectedOutfit = GameStoreData.Instance.GetItemBalance(itemID.Replace("_TOKEN", string.Empty)) > 0;

                    if (ownsExpectedOutfit)
                    {
                        target = GetNextMilestoneCost(itemID);
                    }
                    else
                    {
                        var bundleInfo = GameStoreData.Instance.GetBundleInfo(itemID.Replace("_TOKEN", "_PACK"));
                        target = bundleInfo.CostMap[itemID];
                    }

                    // The balance has reached the target, so the owned case announces a new outfit
                    // and the other case a new runner.
                    if (target != -1 && nextValue >= target)
                    {
                        DisplayAnnouncement = true;

                        if (ownsExpectedOutfit)
                        {
                            _announcementText.text = ScriptLocalization.Get("New_Outfit_Unlocked");
                        }
                        else
                        {
                            _announcementText.text = ScriptLocalization.Get("New_Runner_Unlocked");
                        }
                    }
                }

                if (target != -1)
                {
                    StartCoroutine(ShowCharacterBar(target, nextValue, earned, barDelay, OnFullPrgressBarCallback));
                }
                else if (ifOutfitMilestone && target == -1)
                {
                    ShowOutfitBar(nextValue, false);
                }
            }
        }
    }

    public void SlideInText(string item, int amount, float barDelay)
    {
        var description = ScriptLocalization.Get(item);
        var title = string.Empty;
        Sprite icon = null;

        var style = RewardWidgetStyle.ProgressBar;

        // Character cards show the name from the ID without _TOKEN and a runner title. Buildables
        // get their own title, and all other items count up as currency.
        if (item.Contains(Constants.CharacterCardSuffix))
        {
            var cleanItemID = item.Replace("_TOKEN", string.Empty);
            description = ScriptLocalization.Get(cleanItemID);

            title = ScriptLocalization.Get("REWARD_CARD_TITLE_RUNNER");
        }
        else if (item.Contains("BUILDABLE"))
        {
            title = ScriptLocalization.Get("REWARD_CARD_TITLE_BUILDABLE");
        }
        else
        {
            style = RewardWidgetStyle.TotalCount;

            if (item.Contains(Constants.NujItemPrefix))
            {
                // Items with NujItemPrefix take their icon from the ID with the card suffix
                // replaced by the item suffix.
                icon = ContentManager.Instance.GetSprite(item.Replace(Constants.BuildableCardSuffix, Constants.BuildableItemSuffix));
            }
            else if (!item.EndsWith(Constants.CharacterCardSuffix) && !item.StartsWith("BUILDABLE"))
            {
                icon = ContentManager.Instance.GetSprite(item);
            }
        }

        // Order matters here: SetProgress needs the style, and the announcement check needs the
        // DisplayAnnouncement value that SetProgress sets.
        SetStyle(style, title, description, icon);
        SetProgress(amount, item, barDelay);
        PlayAnimation("In");

        if(DisplayAnnouncement)
        {
            PlayAnnouncementTextAnimation("In");
        }
    }

    public void SlideOutText(bool instant)
    {
        PlayAnimation("Out");
        PlayAnnouncementTextAnimation("Out");

        // In instant mode, Slam is triggered right after Out in the same call.
        if (instant)
            CompleteAnimation();
    }

    public void CompleteAnimation()
    {
        PlayAnimation("Slam");
        PlayAnnouncementTextAnimation("Slam");
    }

    public void PlayAnimation(string anim)
    {
        _thisAnim.SetTrigger(anim);
    }

    private void ShowCurrencyBar(int total, int awarded)
    {
        _progressBar.gameObject.SetActive(false);
        _outfitProgressBar.SetActive(false);

        _currencyProgressBar.SetActive(true);
        StartCoroutine(AnimateCurrencyBar(total, awarded));
    }

    private IEnumerator AnimateCurrencyBar(int total, int awarded, float countDelay = 0.2f)
    {
        // Each step takes 1/awarded seconds, capped at 0.1. With 5 awarded a step is 0.1 s, and
        // with 50 it is 0.02 s. When awarded is 0, the float division gives infinity and the cap
        // gives 0.1.
        var speed = 1.0f / awarded;
        speed = Mathf.Min(0.1f, speed);

        var count = total - awarded;

        _currencyProgressBarText.text = count.ToString();
        yield return new WaitForSeconds(countDelay);

        // Counts from total minus awarded up to total inclusive. With total 120 and awarded 20, it
        // shows 100 and then 101 through 120.
        while (count <= total)
        {
            _currencyProgressBarText.text = count.ToString();
            count++;

            yield return new WaitForSeconds(speed);
        }
    }

    private IEnumerator ShowCharacterBar(int nextTarget, int currentBalance, int earned, float barDelay = 0f, System.Action fullCallback = null)
    {
        var speed = 1.0f / earned;
        speed = Mathf.Min(0.1f, speed);

        _outfitProgressBar.SetActive(false);
        _currencyProgressBar.SetActive(false);

        _progressBar.gameObject.SetActive(true);
        _progressBar.Max = int.MaxValue;
        _progressBar.Value = currentBalance - earned;
        _progressBar.Max = nextTarget;
        _progressBar.Refresh();
        _progressBar.Speed = speed;
        // If the bar starts below the target, the fill is yellow and the callback is passed, which
        // switches the fill to blue. If it starts at or above the target, the fill is blue at once
        // and no callback is given.
        if (_progressBar.Value < nextTarget)
        {
            _fillBar.sprite = _fillBarYellow;
            _progressBar.Animate(currentBalance, barDelay, fullCallback);
        }
        else
        {
            _fillBar.sprite = _fillBarBlue;
            _progressBar.Animate(currentBalance, barDelay);
        }

        // These waits only pass barDelay plus earned steps of speed; no code follows them.
        yield return new WaitForSeconds(barDelay);

        for (var i = 0; i < earned; i++)
        {
            yield return new WaitForSeconds(speed);
        }
    }

    public void OnFullPrgressBarCallback()
    {
        _fillBar.sprite = _fillBarBlue;
    }

    private void ShowOutfitBar(int total, bool green)
    {
        _currencyProgressBar.SetActive(false);
        _progressBar.gameObject.SetActive(false);

        _outfitProgressBar.SetActive(true);
        _outfitProgressBarImageGreen.enabled = green;
        _outfitProgressBarImageYellow.enabled = !green;
        _outfitProgressBarText.text = total.ToString();

    }

    private void PlayAnnouncementTextAnimation(string anim)
    {
        // The announcement animator may be unassigned, and then the trigger is skipped.
        if (_announcementTextAnimator != null)
        {
            _announcementTextAnimator.SetTrigger(anim);
        }
    }

    /// <summary>
    /// Of the character's outfits still at balance 0, returns the lowest cost of this token across
    /// their bundles, or -1 if no bundle lists it. For example, bundles costing 30 and 50 tokens
    /// give 30.
    /// </summary>
    private int GetNextMilestoneCost(string itemId)
    {
        var outfits = CharacterManager.Instance.GetOutfits(itemId.Replace("_TOKEN", string.Empty));

        var closestbundle = int.MaxValue;

        foreach (var outfit in outfits)
        {
            if (GameStoreData.Instance.GetItemBalance(outfit) == 0)
            {
                var bundle = GameStoreUtils.GetBundleIdForOutfit(outfit);
                var bundleInfo = GameStoreData.Instance.GetBundleInfo(bundle);

                // A bundle that is missing, or has no cost for this token, is skipped.
                if (bundleInfo != null && bundleInfo.CostMap.ContainsKey(itemId))
                {
                    if (bundleInfo.CostMap[itemId] < closestbundle)
                    {
                        closestbundle = bundleInfo.CostMap[itemId];
                    }
                }
            }
        }

        if (closestbundle != int.MaxValue)
        {
            return closestbundle;
        }

        return -1;
    }
}
