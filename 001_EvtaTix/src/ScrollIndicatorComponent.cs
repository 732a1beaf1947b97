using UnityEngine;

/// <summary>
/// A marker on a scrolling board's indicator; FinalIndicatorComponent marks the last one.
/// </summary>
public class ScrollIndicatorComponent : MonoBehaviour
{
}
