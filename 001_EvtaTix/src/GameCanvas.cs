using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using ArabicSupport;

/// <summary>
/// This represents the in-game screen space canvas where all of the UI layout will happen.
/// </summary>
[RequireComponent(typeof(Canvas))]
public class GameCanvas : PersistentSingletonGameObject<GameCanvas> {
    [SerializeField]
    private UIGroup _hudUIGroup;
    [SerializeField]
    private UIGroup _popupUIGroup;
    [SerializeField]
    private UIGroup _loadingUIGroup;
    [SerializeField]
    private UIGroup _cinematicUIGroup;

    /// <summary>
    /// The orientation the screen was at the last time it was checked
    /// </summary>
    public ScreenOrientation CurrentOrientation {
        get {
            return _currentOrientation;
        }
    }

    /// <summary>
    /// The ratio the screen was at the last time it was checked
    /// </summary>
    public AspectRatio Ratio {
        get {
            return _ratio;
        }
    }

    public Action onCanvasMergedInto;
    RectTransform _rectTransform;
    Canvas _canvas;
    ScreenOrientation _currentOrientation;
    AspectRatio _ratio;

    /// <summary>
    /// A second canvas in a new scene gives its HUD children to the existing instance and destroys
    /// itself; only the first one initialises.
    /// </summary>
    public override void Awake() {
        if (SingletonGameObject<GameCanvas>.Exists && SingletonGameObject<GameCanvas>.Instance != this) {
            SingletonGameObject<GameCanvas>.Instance.MergeFrom(this);
            return;
        }

        _rectTransform = GetComponent<RectTransform>();
        _canvas = GetComponent<Canvas>();
        // Orientation is fixed to portrait here and not updated again within this class.
        _currentOrientation = ScreenOrientation.Portrait;
        _ratio = GetAspectInfo();

        Events.Instance.AddListener<ApplicationRestartEvent>(OnApplicationRestartEvent);
        Events.Instance.AddListener<SceneEvent>(HandleSceneEvent);

        base.Awake();
    }

    public override void OnDestroy() {
        Events.Instance.RemoveListener<ApplicationRestartEvent>(OnApplicationRestartEvent);
        Events.Instance.RemoveListener<SceneEvent>(HandleSceneEvent);

        base.OnDestroy();
    }

    private void OnApplicationRestartEvent(ApplicationRestartEvent msg) {
        _hudUIGroup.Reset();
    }

    private void HandleSceneEvent(SceneEvent msg) {
        if (msg.Event == SceneEvent.EventType.LEVEL_WAS_LOADED) {
            _hudUIGroup.Reset();
        }
    }

    /// <summary>
    /// Get the canvas's scale factor.  This is done because we have a dynamic scale based on the screen resolution.
    /// </summary>
    /// <returns>The scale factor.</returns>
    public float GetScaleFactor() {
        return _canvas.scaleFactor;
    }

    /// <summary>
    /// The resolution the canvas's layout is made for, which its scaler scales to the screen.
    /// </summary>
    public Vector2 GetReferenceResolution() {
        return GetComponent<CanvasScaler>().referenceResolution;
    }

    /// <summary>
    /// Translates a viewspace coord to this canvas's localspace coord system.
    /// </summary>
    /// <returns>The space to canvas space coord.</returns>
    /// <param name="viewPos">The coordinate position given in view space, so (0,0) is the bottom left and (1,1) is the top right</param>
    /// <param name="scaled">Whether or not to multiply the result by the scale factor of this transform.</param>
    public Vector3 ViewSpaceToCanvasSpace(Vector3 viewPos, bool scaled = false) {
        // Shifts the origin to the canvas centre: view (1,1) on a 1080x1920 canvas gives (540,
        // 960).
        viewPos.x -= 0.5f;
        viewPos.y -= 0.5f;

        Vector3 scale = new Vector3(_rectTransform.rect.width, _rectTransform.rect.height, 0);
        Vector3 newPos = new Vector3(scale.x * viewPos.x, scale.y * viewPos.y, _rectTransform.localPosition.z);

        if (scaled) {
            newPos.x *= _rectTransform.localScale.x;
            newPos.y *= _rectTransform.localScale.y;
        }

        return newPos;
    }

    /// <summary>
    /// Transfers all children owned by other canvas into this one
    /// </summary>
    /// <param name="otherCanvas">Other canvas.</param>
    public void MergeFrom(GameCanvas otherCanvas) {
        List<Transform> HUDChildren = otherCanvas.GetHUDChildren();
        foreach (Transform child in HUDChildren) {
            // worldPositionStays false keeps local layout values so children fit the new parent.
            child.SetParent(_hudUIGroup.CachedTransform, false);
            // Children that care are told their canvas changed; others ignore the message.
            child.BroadcastMessage("UpdateParentCanvas", SendMessageOptions.DontRequireReceiver);
        }

        // Destroyed after the transfer so moved children survive.
        Destroy(otherCanvas.gameObject);

        if (onCanvasMergedInto != null) {
            onCanvasMergedInto();
        }
    }

    /// <summary>
    /// Clears the popup and hud.  Regions want to use this when the region changes.
    /// </summary>
    public void ClearAll() {
        _hudUIGroup.ClearAll();
        _popupUIGroup.ClearAll();
    }

    /// <summary>
    /// Gets the HUD transform group.  This is what all HUD items should be parented under
    /// </summary>
    /// <returns>The HUD transform.</returns>
    public Transform GetHUDTransform() {
        return _hudUIGroup.CachedTransform;
    }

    /// <summary>
    /// Gets the popup transform group.  This is what all PopupSpawnables should use as their group parent.
    /// </summary>
    /// <returns>The popup transform.</returns>
    public Transform GetPopupTransform() {
        return _popupUIGroup.CachedTransform;
    }

    /// <summary>
    /// Gets the cinematic transform group.  This is what all cinematic popup items should use as their group parent
    /// </summary>
    /// <returns>The cinematic transform</returns>
    public Transform GetCinematicTransform() {
        return _cinematicUIGroup.CachedTransform;
    }

    /// <summary>
    /// Removes the child from the HUD group
    /// </summary>
    /// <param name="childName">Child name.</param>
    public void RemoveChildFromHUD(string childName) {
        _hudUIGroup.RemoveChild(childName);
    }

    /// <summary>
    /// All transforms which are children of the HUD group should be returned in this list
    /// </summary>
    /// <returns>The HUD children.</returns>
    public List<Transform> GetHUDChildren() {
        // Returns an empty list instead of throwing so a misconfigured canvas merges nothing.
        if (_hudUIGroup == null) {
            EvtaTix.Utilities.DebugLog.LogError("HUD group unassigned when merging from Canvas: " + gameObject.name);
            return new List<Transform>();
        }
        return _hudUIGroup.GetChildren();
    }

    /// <summary>
    /// Fades the entire HUD in
    /// </summary>
    /// <param name="endFunc">End func.</param>
    public void FadeHUDIn(Action endFunc = null) {
        _hudUIGroup.FadeGroupIn(endFunc);
    }

    /// <summary>
    /// Fades the entire HUD out
    /// </summary>
    /// <param name="endFunc">End func.</param>
    public void FadeHUDOut(Action endFunc = null) {
        _hudUIGroup.FadeGroupOut(endFunc);
    }

    /// <summary>
    /// Gets the aspect info for the screen.
    /// </summary>
    /// <returns>The aspect info.</returns>
    public static AspectRatio GetAspectInfo() {

    	// Unmatched ratios fall back to 3:4.
    	AspectRatio ratio = AspectRatio.ThreeByFour;
    	float width = Screen.width;
    	float height = Screen.height;

  		var posAspectRatio = width / height;

  		// Narrow ranges match width/height to two decimals: 1920/1080 = 1.777 is 16:9, 1080/1920 =
  		// 0.5625 is 9:16.
  		if (posAspectRatio >= 1.33f && posAspectRatio < 1.34f) { ratio = AspectRatio.FourByThree;}
  		else if (posAspectRatio >= 1.77f && posAspectRatio < 1.78f) { ratio = AspectRatio.SixteenByNine;}
  		else if (posAspectRatio >= 1.6f && posAspectRatio < 1.61f) { ratio = AspectRatio.SixteenByTen; }
  		else if (posAspectRatio >= 2.05f && posAspectRatio < 2.06f) { ratio = AspectRatio.EightteenAndHalfByNine; }
  		else if (posAspectRatio >= 0.74f && posAspectRatio < 0.76f) { ratio = AspectRatio.ThreeByFour; }
  		else if (posAspectRatio >= 0.55f && posAspectRatio < 0.57f) { ratio = AspectRatio.NineBySixteen; }
  		else if (posAspectRatio >= 0.615f && posAspectRatio < 0.626f) { ratio = AspectRatio.TenBySixteen; }
  		else if (posAspectRatio >= 0.48f && posAspectRatio < 0.49f) { ratio = AspectRatio.NineByEightteenAndHalf; }  		

    	return ratio;

    }

    /// <summary>
    /// Gets the clicked location in world space based on the click location in screen space
    /// </summary>
    /// <returns>The world to canvas position.</returns>
    /// <param name="worldPosition">World position.</param>
    public Vector3 WorldToCanvasPosition(Vector3 worldPosition) {
        // Uses the main camera for world to screen, then the canvas camera to map into canvas
        // space.
        Vector2 screenPos = (Vector2)Camera.main.WorldToScreenPoint(worldPosition);

        Vector2 clickPos;

		RectTransformUtility.ScreenPointToLocalPointInRectangle(_rectTransform, screenPos, _canvas.worldCamera, out clickPos);

		return _rectTransform.TransformPoint(clickPos);
    }
}

/// <summary>
/// Carries the new orientation, its ratio class and the raw ratio value.
/// </summary>
public class UIOrientationChangedEvent: GameEvent {
    public ScreenOrientation NewOrientation;
    public AspectRatio NewRatio;
    public float NewAbsoulteRatio;

    public UIOrientationChangedEvent(ScreenOrientation newOrientation, AspectRatio ratio, float absoulteRatio) {
        NewOrientation = newOrientation;
        NewRatio = ratio;
        NewAbsoulteRatio = absoulteRatio;
    }
}
