using EvtaTix.Match.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a booster's picture (the new-booster popup): the content sprite named by the booster
/// type, as the booster buttons show it.
/// </summary>
public class BoosterImageComponent : MonoBehaviour
{
    [SerializeField] private Image _image = null;

    public void SetImage(BoosterType boosterType)
    {
        _image.sprite = ContentManager.Instance.GetSprite(boosterType.ToString());
    }
}
