/*
 * Shows a single reward cell. It displays a sprite, plus either a count label or, for time
 * rewards, a duration label that takes the count label's place. ItemSprite and ItemCount read back
 * what is currently shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class IncentivizedRewardDisplayComponent : ComponentController
{
    [SerializeField]
    Image _item;
    [SerializeField]
    Text _count;

    [SerializeField]
    Text _time;

    public Sprite ItemSprite
    {
        get
        {
            return _item.sprite;
        }
    }

    public string ItemCount
    {
        get
        {
            return _count.text;
        }
    }

    /// <summary>
    /// A zero count clears the count text even when time is true. A nonzero time reward hides the
    /// count label and shows the formatted duration instead. Base Init runs only after the cell
    /// content is set.
    /// </summary>
    public void Init(Sprite sprite, long count, bool time = false)
    {
        _item.sprite = sprite;
        if(count != 0)
        {
            if (time == true)
            {
                _count.gameObject.SetActive(false);
                _time.gameObject.SetActive(true);
                _time.text = PlayerClockManager.GetUnlimitedLivesRewardTime(count);
            }
            else
            {
                _count.text = "x" + count.ToString();
            }
        }
        else
        {
            _count.text = string.Empty;
        }
        base.Init();
    }
}
