using UnityEngine;

/// <summary>
/// One board's mark on the scroll indicator, lit once that board is done.
/// </summary>
public class ScrollIndicatorComponent : MonoBehaviour
{
    [SerializeField] private GameObject _onState = null;

    public bool IsOn { get; private set; }

    public void SetIndicator(bool on)
    {
        IsOn = on;
        if (_onState != null)
        {
            _onState.SetActive(on);
        }
    }
}
