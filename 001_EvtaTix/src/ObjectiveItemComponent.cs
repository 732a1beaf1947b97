using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One objective on the board's HUD: its piece's icon and how many are left, or a tick once none
/// are.
/// </summary>
public class ObjectiveItemComponent : ComponentController
{
    [SerializeField] private Image _icon = null;
    [SerializeField] private Text _countLabel = null;
    [SerializeField] private GameObject _completeMark = null;
    [SerializeField] private Animator _animator = null;

    private GameObject _fx;

    public string Count { get; private set; }

    public bool IsComplete { get; private set; }

    /// <summary>
    /// Places the item at its index under the objectives bar; with animation it shows after the
    /// delay.
    /// </summary>
    public void Init(Sprite icon, string count, int index, Transform parent, bool withAnimation, float delay)
    {
        transform.SetParent(parent, false);
        transform.SetSiblingIndex(index);
        if (_icon != null)
        {
            _icon.sprite = icon;
        }
        SetCount(count, false);
        SetComplete(false);

        if (withAnimation)
        {
            StartCoroutine(AnimateInAfter(delay));
        }
    }

    /// <summary>
    /// A burst is playing over the item.
    /// </summary>
    public bool HasFX
    {
        get { return _fx != null && _fx.activeSelf; }
    }

    /// <summary>
    /// Plays the named burst (a pooled effect) over the item.
    /// </summary>
    public void PlayFX(string fxName)
    {
        PooledItem<Component> item = SingletonGameObject<PoolingManager>.Instance.GetObjectFromPool(fxName, transform.position);
        if (item != null)
        {
            _fx = item.MyObject;
            _fx.transform.SetParent(transform, true);
        }
    }

    public void SetCount(string count, bool animate)
    {
        Count = count;
        if (_countLabel != null)
        {
            _countLabel.text = count;
        }
        if (animate)
        {
            Trigger("Count");
        }
    }

    public void SetComplete(bool complete)
    {
        IsComplete = complete;
        if (_completeMark != null)
        {
            _completeMark.SetActive(complete);
        }
        if (_countLabel != null)
        {
            _countLabel.gameObject.SetActive(!complete);
        }
    }

    public void Bump()
    {
        Trigger("Bump");
    }

    public void AnimateOut()
    {
        Trigger("Out");
        Destroy(gameObject);
    }

    private void Trigger(string trigger)
    {
        if (_animator != null)
        {
            _animator.SetTrigger(trigger);
        }
    }

    private IEnumerator AnimateInAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        Trigger("In");
    }
}
