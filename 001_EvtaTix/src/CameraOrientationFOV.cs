/*
 * Sizes the main camera at startup so that VisibleSlots slots of SlotSize units, plus Margin on
 * each side, fit across the screen's shorter side. Start works out a landscape field of view and
 * orthographic sizes for both orientations from the screen's pixel size. It then applies the
 * portrait layout through SetCurrentOrientation. The values are computed once, and Update does
 * nothing.
 */
using UnityEngine;

public class CameraOrientationFOV : MonoBehaviour
{
    public Camera MainCamera;
    public int SlotSize = 100;
    public int VisibleSlots = 9;
    public int Margin = 10;
    public float PortraitFOV = 50;
    private float _landscapeFOV;
    // for orthographic camera
    private float _orthographicScaleFactor;
    private float _portraitSize;
    private float _landscapeSize;

    private DeviceOrientation _currentOrientation;

    private void Start()
    {
        // Scales the portrait FOV by the aspect ratio; at 1080x1920 this gives 50 × 1080 / 1920 =
        // 28.125.
        _landscapeFOV = PortraitFOV * ((float)Mathf.Min(Screen.width, Screen.height) / (float)Mathf.Max(Screen.width, Screen.height));
        // Pixels per board unit needed to fit the board across the shorter side: at 1080x1920 with
        // SlotSize 100, VisibleSlots 9 and Margin 10, this is 1080 / 920 ≈ 1.174.
        _orthographicScaleFactor = Mathf.Min(Screen.width, Screen.height) / (float)(SlotSize * VisibleSlots + 2 * Margin);
        // Half the longer side measured in slots: 1920 / (2 × 1.174 × 100) ≈ 8.18; the landscape
        // size below gives 1080 / 234.8 = 4.6.
        _portraitSize = Mathf.Max(Screen.width, Screen.height) / (2 * _orthographicScaleFactor * SlotSize);
        _landscapeSize = Mathf.Min(Screen.width, Screen.height) / (2 * _orthographicScaleFactor * SlotSize);
        SetCurrentOrientation();
    }

    private void Update()
    {
    }

    // set the new layout for the current orientation
    private void SetCurrentOrientation()
    {
        _currentOrientation = DeviceOrientation.Portrait;
        switch (_currentOrientation)
        {
            case DeviceOrientation.Portrait:
            case DeviceOrientation.PortraitUpsideDown:
                if (MainCamera.orthographic)
                {
                    MainCamera.orthographicSize = _portraitSize;
                }
                else
                {
                    MainCamera.fieldOfView = PortraitFOV;
                }
                break;
            case DeviceOrientation.LandscapeLeft:
            case DeviceOrientation.LandscapeRight:
                if (MainCamera.orthographic)
                {
                    MainCamera.orthographicSize = _landscapeSize;
                }
                else
                {
                    MainCamera.fieldOfView = _landscapeFOV;
                }
                break;
        }
    }
}
