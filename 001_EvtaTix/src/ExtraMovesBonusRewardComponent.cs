/*
 * Shows a booster reward. The sprite is looked up by the booster enum's name. The "xN" count label
 * appears only for counts above one and is hidden for one or less.
 */
using UnityEngine;
using EvtaTix;
using EvtaTix.Match.Core;
using UnityEngine.UI;
using System;
using EvtaTix.Service;


public class ExtraMovesBonusRewardComponent : ComponentController
{
    [SerializeField]
    Image _image;
    [SerializeField]
    Text _text;

    public void Init(BoosterType boosterType, int count)
    {
        _image.sprite = ContentManager.Instance.GetSprite(Enum.GetName(typeof(BoosterType), boosterType));
        if(count > 1)
        {
            _text.gameObject.SetActive(true);
            _text.text = string.Format("x{0}", count);
        }
        else
        {
            _text.gameObject.SetActive(false);
        }
    }
}
