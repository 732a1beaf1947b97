/*
 * Shows a character card with a progress bar toward that character's next outfit milestone.
 * SetCurrentItem strips the card suffix from the item id to get the character name, then asks
 * GetNextMilestoneCost for the next cost. It shows progress against that cost, or, when no cost is
 * left, a full bar with the owned count or the localized "UNLOCKED". Init(itemId, quantity) starts
 * the bar at zero and animates it to the owned balance after a delay. _hasPurchasedEverything, set
 * by SetCurrentItem, decides how SetCurrentCount draws the bar.
 */
using EvtaTix.Match.Core;
using EvtaTix.Store;
using EvtaTix.Utilities;
using I2.Loc;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix.Constants;

using System.Collections;
using System.Collections.Generic;

public class CharacterCardComponent : ComponentController
{
	[SerializeField] private Progressbar _progressBar;
	[SerializeField] private Image _runnerCardImage;
	[SerializeField] private Text _progressBarText;
	[SerializeField] private GameObject _filledBar;
	[SerializeField] private GameObject _highlightFrame;

	private bool _runnerSelectMode;
	private Animator _animator;

	private string _rewardedItemId;
	private string _characterName;
	private bool _hasPurchasedEverything;

	public override void Init()
	{
		base.Init();
		_animator = GetComponent<Animator>();
	}

	/// <summary>
	/// A character balance of 0 means nothing is owned yet, and the cost comes straight from the
	/// character's own outfit bundle. Otherwise the result is the lowest cost of itemId across
	/// unowned outfits whose bundle lists it. For example, unowned outfits costing 10 and 25 give
	/// 10, and -1 means no unowned outfit needs the item.
	/// </summary>
	private int GetNextMilestoneCost(string itemId)
	{
		// First Time
		if(GameStoreData.Instance.GetItemBalance(_characterName) == 0)
		{
			string bundleId = GameStoreUtils.GetBundleIdForOutfit(_characterName);
			BundleInfo info = GameStoreData.Instance.GetBundleInfo(bundleId);
			return info.CostMap[itemId];
		}

		// Returns the lowest possible cost for the itemId
		List<string> outfits = SingletonGameObject<CharacterManager>.Instance.GetOutfits(_characterName);
		int lowestCost = int.MaxValue;
		foreach(string outfit in outfits)
		{
			if (GameStoreData.Instance.GetItemBalance(outfit) == 0)
			{
				string bundleId = GameStoreUtils.GetBundleIdForOutfit(outfit);
				BundleInfo info = GameStoreData.Instance.GetBundleInfo(bundleId);
				if(info != null && info.CostMap.ContainsKey(itemId) && info.CostMap[itemId] < lowestCost)
				{
					lowestCost = info.CostMap[itemId];
				}
			}
		}


		// int.MaxValue marks that nothing was found; the -1 returned then tells SetCurrentItem
		// that every milestone is done.
		if (lowestCost != int.MaxValue)
		{
			return lowestCost;
		}
		return -1;
	}

    public void Refresh()
    {
		SetCurrentItem(_rewardedItemId);
    }

	private void ShowTotalCountBar(int count, string textOverride = null)
	{
		_progressBar.Value = 0; // Hide the bright spot
		_progressBar.Max = 1; // Show the filled bar
		_progressBar.Refresh();
		_filledBar.SetActive(true);
		
		if (string.IsNullOrEmpty(textOverride))
		{
			// Show count if purchased all milestones
			_progressBarText.text = count.ToString();
		}
		else
		{
			_progressBarText.text = textOverride;
		}
	}

	private void SetCurrentCount(int count)
	{
		if(!_hasPurchasedEverything)
		{
			_progressBar.Value = count;
		}
		else
		{
			ShowTotalCountBar(count);
		}
	}

	private void SetCurrentItem(string itemId)
	{
        _rewardedItemId = itemId;
        _characterName = _rewardedItemId.Replace(Constants.CharacterCardSuffix, string.Empty);

        _runnerCardImage.sprite = ContentManager.Instance.GetSprite(itemId);
		bool ownsOutfitBundle = GameStoreData.Instance.GetItemBalance(_characterName) > 0;
		int cost;
		int quantity = GameStoreData.Instance.GetItemBalance(itemId);

        cost = GetNextMilestoneCost(itemId);
        if (cost > 0)	// Not purchased all milestones
        {
			_hasPurchasedEverything = false;
			// In runner select mode the bar shows quantity against cost until the outfit bundle is
			// owned; in other views it starts empty so that Init can animate it.
			if (_runnerSelectMode)
			{
				if (!ownsOutfitBundle)
				{
					_progressBar.Value = quantity;
					_progressBar.Max = cost;
					_progressBar.Refresh();
				}
				else
				{ 
					// if player owns outfit bundle, show current count
					ShowTotalCountBar(quantity, ScriptLocalization.Get("UNLOCKED"));
				}
			}
			else
			{
				_progressBar.Value = 0;
				_progressBar.Max = cost;
				_progressBar.Refresh();
			}
        }
        else			// Purchased all milestones, show count
        {
			_hasPurchasedEverything = true;
			// The runner select view replaces the count with "UNLOCKED"; other views show the
			// owned quantity.
			string textOverride = _runnerSelectMode ? ScriptLocalization.Get("UNLOCKED") : null;
			ShowTotalCountBar(quantity, textOverride);
        }

    }

    public void Init(string itemId, int quantity)
	{
        Init();
		SetCurrentItem(itemId);
        int owned = GameStoreData.Instance.GetItemBalance(itemId);
        // Starting at zero and animating after 1.05 seconds lets the bar fill visibly; the
        // animation is skipped if the bar's object is inactive by then.
        SetCurrentCount(0);
		_progressBar.Refresh();

		StartCoroutine(AnimateProgressBar(owned));
	}

	public void SetHighlight(bool isHighlighted)
	{
		_highlightFrame.SetActive(isHighlighted);
	}

	public void SetTinted(bool isTinted)
	{
		if(isTinted)
		{
			// Multiplying the sprite by half grey darkens it while keeping full opacity.
			_runnerCardImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		else
		{
			_runnerCardImage.color = Color.white;
		}
	}

	public void SetNotPurchasable()
	{
		_filledBar.SetActive(false);
		SetTinted(true);

		_progressBarText.text = ScriptLocalization.Get("Coming_Soon");
	}

	/// <summary>
	/// Animates runner item card (shine animation in achievements and game shop)
	/// </summary>
	public void CallAttention()
	{
		_animator.SetTrigger("activate");
	}

	/// <summary>
	/// Disables the animator of the runner item card
	/// </summary>
	public void DisableAnimator()
	{
		_animator.enabled = false;
	}

	private IEnumerator AnimateProgressBar(int quantity)
	{
		yield return new WaitForSeconds(1.05f);
		if (_progressBar.gameObject.activeSelf)
		{
			_progressBar.Animate(quantity);
		}
	}
}
