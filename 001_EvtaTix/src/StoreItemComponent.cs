/*
 * Fills one store list row from a StoreItemDescription: title, price text, icon and pack id, plus
 * bundle rows for the soft-currency reward and for unlimited lives. SetBestOffer switches the
 * button sprite, the background sprite and the shadow colors between two looks. Bundle rows are
 * components added under _bundleItemsLayout and tracked in _bundleItemsList, so the next SetData
 * can remove them before building new ones.
 */
using System.Collections.Generic;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using EvtaTix.Constants;
using EvtaTix.Match.Core;
using EvtaTix.Match.Social;
using EvtaTix.Utilities;
using EvtaTix.Cosmetics;

public class StoreItemComponent : ListViewItem
{
	[SerializeField]
	[Header("General:")]
	Image _background;

	[SerializeField]
	Image _icon;

	[SerializeField]
	Text _description;

	[SerializeField]
	[Header("Currency:")]
	Image _currencyIcon;

	[SerializeField]
	Text _currencyText;

	[SerializeField]
	SoftShadow _currencyShadow;

	[SerializeField]
	[Header("Price:")]
	Image _priceIcon;

	[SerializeField]
	Text _priceText;

	[SerializeField]
	SoftShadow _priceTextShadow;

	[SerializeField]
	Button _buyButton;

	[SerializeField]
	VerticalLayoutGroup _bundleItemsLayout;

	/// <summary>
	/// Channel values from 0 to 255 are divided by 255 to fit Unity's 0–1 Color range.
	/// </summary>
	Color _titleYellowShadowColor = new Color(109f / 255f, 88f / 255f, 49f / 255f, 30f / 255f);
	Color _titleBlueShadowColor = new Color(25f / 255f, 44f / 255f, 73f / 255f, 20f / 255f);
	Color _priceGreenShadowColor = new Color(48f / 255f, 71f / 255f, 9f / 255f, 45f / 255f);
	Color _priceYellowShadowColor = new Color(109f / 255f, 71f / 255f, 3f / 255f, 45f / 255f);

	/// <summary>
	/// Rows created by the last non-null SetData; they are destroyed and rebuilt on each such call.
	/// </summary>
	List<BundleItemDisplayComponent> _bundleItemsList = new List<BundleItemDisplayComponent>();

	public string CurrencyPackItemId { get; private set; }

	public Button BuyButton
	{
		get { return _buyButton; }
		set { _buyButton = value; }
	}

	public Image Icon
	{
		get { return _icon; }
	}
	public Text Title
	{
		get { return _currencyText; }
	}
	public Text Price
	{
		get { return _priceText; }
	}

	public void SetData(StoreItemDescription item)
	{
		// A null item blanks only the title and price; the icon, the pack id and the bundle rows
		// from the previous item stay as they were.
		if (item == null)
		{
			_currencyText.text = string.Empty;
			_priceText.text = string.Empty;
			return;
		}

		// Destory previous bundlue items before updating the list
		if (_bundleItemsList.Count > 0)
		{
			foreach (BundleItemDisplayComponent bundleComp in _bundleItemsList)
			{
				// DestroyImmediate removes the rows during this call rather than at the end of the
				// frame, so the layout no longer holds them when the new rows are added.
				DestroyImmediate(bundleComp.gameObject);
			}

			_bundleItemsList.Clear();
		}

		_currencyText.text = item.Title;
		_priceText.text = string.Format("{0:N2}", item.Price);
		_icon.sprite = item.Icon;
		CurrencyPackItemId = item.CurrencyPackItemId;

		// Both branches make the buy button interactable; only the price icon depends on whether
		// the pack id contains the soft-currency prefix.
		if (item.CurrencyPackItemId.Contains(Constants.SoftCurrencyPackPrefix))
		{
			BuyButton.interactable = true;
			_priceIcon.gameObject.SetActive(true);
		}
		else
		{
			BuyButton.interactable = true;
			_priceIcon.gameObject.SetActive(false);
		}

		// reward contents
		int bundleItemCount = 0;
		if (item.RewardMap != null)
		{
			// Only the soft-currency entry of the reward map becomes a row showing its amount;
			// every other key is ignored.
			foreach (var pair in item.RewardMap)
			{
				if (pair.Key == Constants.SoftCurrencyItemID)
				{
					BundleItemDisplayComponent bundleItem = SingletonGameObject<UIManager>.Instance.AddComponent<BundleItemDisplayComponent>(_bundleItemsLayout.gameObject);
					bundleItem.Init(ContentManager.Instance.GetSprite(pair.Key), pair.Value.ToString());
					_bundleItemsList.Add(bundleItem);
					// The count only decides whether the layout is shown, so any positive total
					// shows it.
					bundleItemCount += 2;
				}
			}

			// This is checked only when RewardMap is non-null, so a pack with lives but no reward
			// map shows no lives row.
			if (item.GrantsUnlimitedLivesMillis != default(long))
			{
				BundleItemDisplayComponent bundleItem = SingletonGameObject<UIManager>.Instance.AddComponent<BundleItemDisplayComponent>(_bundleItemsLayout.gameObject);
				// Milliseconds are divided into hours, so 7,200,000 shows as "2" followed by the
				// localized HOURS text, and 5,400,000 shows as "1.5".
				bundleItem.Init(ContentManager.Instance.GetSprite(Constants.UnlimitedLivesItemId),
								(item.GrantsUnlimitedLivesMillis / (1000f * 3600f)) + " " + ScriptLocalization.Get("HOURS"));
				_bundleItemsList.Add(bundleItem);
				bundleItemCount += 4;
			}
		}

		if (bundleItemCount > 0)
		{
			_bundleItemsLayout.gameObject.SetActive(true);
		}
		else
		{
			_bundleItemsLayout.gameObject.SetActive(false);
		}
	}

	public void SetBestOffer(bool state)
	{
		// True gives the gold button, the best-offer background, a yellow price shadow and a blue
		// title shadow; false gives the green and dark look.
		if (state)
		{
			_buyButton.image.sprite = ContentManager.Instance.GetSprite(
				Constants.GoldButtonSmall);
			Background.sprite = ContentManager.Instance.GetSprite(
				Constants.BestOfferBackground);
			_priceTextShadow.effectColor = _priceYellowShadowColor;
			_currencyShadow.effectColor = _titleBlueShadowColor;
		}
		else
		{
			_buyButton.image.sprite = ContentManager.Instance.GetSprite(
				Constants.GreenButtonSmall);
			Background.sprite = ContentManager.Instance.GetSprite(Constants.StoreDarkBackground);
			_priceTextShadow.effectColor = _priceGreenShadowColor;
			_currencyShadow.effectColor = _titleYellowShadowColor;
		}
	}
}
