using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows where a multi-board level stands: one mark per board, the last one the final board's.
/// </summary>
public class ScrollIndicatorWidget : MonoBehaviour
{
    public List<ScrollIndicatorComponent> Indicators { get; private set; }

    /// <summary>
    /// The boards are passed in their forward order.
    /// </summary>
    public bool IsForward { get; set; }

    public void Init(int boardCount)
    {
        Reset();
        Indicators = new List<ScrollIndicatorComponent>();
        IsForward = true;
        for (int i = 0; i < boardCount; i++)
        {
            GameObject mark = new GameObject("Indicator" + i);
            mark.transform.SetParent(transform, false);
            ScrollIndicatorComponent indicator = i == boardCount - 1 ? mark.AddComponent<FinalIndicatorComponent>() : mark.AddComponent<ScrollIndicatorComponent>();
            indicator.SetIndicator(false);
            Indicators.Add(indicator);
        }
    }

    public void Reset()
    {
        if (Indicators != null)
        {
            foreach (ScrollIndicatorComponent indicator in Indicators)
            {
                if (indicator != null)
                {
                    Destroy(indicator.gameObject);
                }
            }
        }
        Indicators = null;
    }
}
