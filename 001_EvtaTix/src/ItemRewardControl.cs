/*
 * Fills a reward display for an item: icon, uppercase name and a "+ amount" label. Pre-level
 * boosters and unlimited lives also get a timer showing the buff's duration. Init clears and hides
 * the timer first, so a reused control never keeps an earlier item's timer. RaysEnabled switches
 * both the ray object and the ray particle emission.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemRewardControl : MonoBehaviour
{
    [HideInInspector]
    public Type _type;
    [SerializeField]
    private Image _icon;
    [SerializeField]
    private Text _nameText;
    [SerializeField]
    private Text _amountText;
    [SerializeField]
    public CanvasGroup CanvasGroup;
    public GameObject Rays;
    [SerializeField]
    private ParticleSystem _rayPs;
    [HideInInspector]
    public ItemCountControl CountControl;

    [SerializeField]
    private GameObject _timerObject;

    [SerializeField]
    private Text       _timerText;

    public bool RaysEnabled
    {
        set
        {
            if(Rays != null)
            {
                Rays.SetActive(value);
            }
            if (_rayPs != null)
            {
                // The emission module is a handle onto the particle system, so setting enabled on
                // this local changes the system itself.
                var emission = _rayPs.emission;
                emission.enabled = value;
            }
        }
    }

    public virtual void Init(ItemEntry itemData, int amount, Type type = Type.Other)
    {
        if (_timerText != null)
        {
            _timerText.text = string.Empty;
        }

        if (_timerObject != null)
        {
            _timerObject.SetActive(false);
        }

        _type = type;

        if (itemData != null)
        {
            if (_icon != null)
            {
                _icon.sprite = itemData.ItemSprite;
            }

            TorneVik.Common.CommodityDto commodity = null;
            
            // The commodity lookup only happens when GameManager exists; otherwise the localized
            // item name is used.
            if(SingletonGameObject<GameManager>.Exists)
            {
                commodity = SingletonGameObject<GameManager>.Instance.CommoditiesManager.GetCommodity(itemData.ItemID);
            }
            
            if(commodity == null)
            {
                _nameText.text = Pantheon.LocalizationManager.GetString(itemData.ItemName).ToUpper();
            }
            else
            {
                // The singular name is used only for exactly 1. Every other amount, including 0,
                // takes the plural name.
                string commodityName = amount == 1 ? commodity.Name : commodity.PluralName;
                _nameText.text = commodityName.ToUpper();
            }
           
            if (_amountText != null)
            {
                // Zero or negative amounts leave the amount label empty.
                if (amount > 0)
                {
                    _amountText.text = "+ " + amount.ToString();
                }
                else
                {
                    _amountText.text = string.Empty;
                }
            }


            // handle item timers
            if (itemData.IsPrelevelBooster || itemData.IsUnlimitedLives)
            {
                if (_timerObject != null)
                {
                    _timerObject.SetActive(true);
                }

                TorneVik.Client.Services.BuffsService buffsService = 
                    TorneVik.Common.CommonServiceFactory.GetService<TorneVik.Client.Services.BuffsService>();

                TorneVik.Common.Modules.Buffs.BuffDto buffDetails = buffsService.GetBuffDetailsByCommodityKey(itemData.ItemID);

                // TimeSpan.ToString formats the duration as hours, minutes and seconds. For
                // example, 90 minutes shows as 01:30:00.
                TimeSpan time = (TimeSpan)buffDetails.Duration;

                if (_timerText != null)
                {
                    _timerText.text = time.ToString();
                }
            }
        }
    }

    public enum Type { HardCurrency, Character,  Other }
};
