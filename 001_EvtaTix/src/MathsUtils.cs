/*
 * Helpers for scaling values between ranges and mapping world points to screen space or rect-local
 * space on a canvas.
 */
using UnityEngine;

public static class MathsUtils
{
    public static float Normalize(float value, float max) {return value / max;}

    /// <summary>
    /// Takes each max before its min; 5 in [0,10] maps to 50 in [0,100]. Equal old bounds give an
    /// infinite or NaN result.
    /// </summary>
    public static float ConvertRatio(this float oldValue, float oldMax, float oldMin, float newMax, float newMin)
    {
        float oldRange = (oldMax - oldMin);
        float newRange = (newMax - newMin);
        return (((oldValue - oldMin) * newRange) / oldRange) + newMin;
    }

    public static Vector2 WorldToScreen(Canvas canvas, Vector3 worldPt, RectTransform localRect = null)
    {
        Camera cam = canvas.worldCamera;
        Vector2 screenPt = RectTransformUtility.WorldToScreenPoint(cam, worldPt);
        return localRect != null && RectTransformUtility.ScreenPointToLocalPointInRectangle(localRect, screenPt, cam, out Vector2 localEndPos) ? localEndPos : screenPt;
    }
}
