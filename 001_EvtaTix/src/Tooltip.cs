/*
 * A UI tooltip whose visibility is driven entirely by Animator states. Open plays the intro state
 * after closing the other tooltips found in the scene, and Close plays the close state. Showing is
 * true only in the intro or idle state, and a left click while idle closes the tooltip.
 */
using Pantheon;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public sealed class Tooltip : MonoBehaviour
{
    #region Properties

    /// <summary>
    /// Filled by one scene scan on first read, excluding this instance. Destroyed tooltips are
    /// pruned on every read, but tooltips created after the scan are never added.
    /// </summary>
    private List<Tooltip> OtherTooltips
    {
        get
        {
            if (_otherTooltipsInternal == null)
            {
                _otherTooltipsInternal = FindObjectsOfType<Tooltip>().ToList();
                _otherTooltipsInternal.Remove(this);
            }

            _otherTooltipsInternal.RemoveAll((x) => x == null);

            return _otherTooltipsInternal;
        }
    }
    
    public static TooltipPrefabs Prefabs
    {
        get
        {
            if (_prefabsInternal == null)
            {
                // Cached in a static field that all tooltips share. If the asset isn't found the
                // field stays null, so the load is retried on the next read.
                _prefabsInternal = Resources.Load<TooltipPrefabs>("TooltipPrefabs");
            }

            return _prefabsInternal;
        }
    }
    
    public bool Showing
    {
        get
        {
            // The close state counts as not showing, so Open can restart a tooltip that is still
            // closing.
            return _animator.CurrentStateHasName("ToolTip_Intro") || _animator.CurrentStateHasName("ToolTip_Idle");
        }
    }

    public Text BodyText
    {
        get
        {
            return _bodyText;
        }
    }

    #endregion
    
    #region Private Fields

    private List<Tooltip> _otherTooltipsInternal;
    
    private static TooltipPrefabs _prefabsInternal;

    private Animator _animator;

    #endregion
    
    #region Exposed Fields

    [SerializeField]
    private Text _titleText;
    
    [SerializeField]
    private Text _bodyText;
    
    [SerializeField]
    private Image _divider;

    #endregion
    
    #region Unity Methods

    private void Awake()
    {
        _animator = GetComponent<Animator>();
    }

    private void Update()
    {
        // Clicks during the intro are ignored; only the idle state reacts to a click.
        if (_animator.CurrentStateHasName("ToolTip_Idle") && Input.GetMouseButtonDown(0))
        {
            Close();
        }
    }

    #endregion
    
    #region Public Methods

    public void SetText(string title, string body)
    {
        _titleText.text = title;
        _bodyText.text = body;
    }

    public void Open()
    {
        if (!Showing)
        {
            // Close itself ignores tooltips that are not showing.
            OtherTooltips.ForEach((x) => x.Close());
            
            _animator.CrossFade("ToolTip_Intro", 0);
        }
    }

    public void Close()
    {
        if (Showing)
        {
            _animator.CrossFade("ToolTip_Close", 0);
        }
    }
    
    public void ToggleDivider(bool flag)
    {
        // The divider is optional; when it is unassigned this method does nothing.
        if (_divider != null)
        {
            _divider.gameObject.SetActive(flag);
        }
    }

    #endregion
}
