// Stand-in for the LeanTween tweening library (global namespace): LeanTween, LTDescr, LeanTweenType,
// LTBezierPath and LTSpline. Tweens run on the frame loop (Time.deltaTime), apply their eased value each
// frame and call their update and completion callbacks; a tween whose GameObject is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stub's enum has only some of LeanTween's ease types; LeanTween's own LeanTweenType also has
/// others, such as easeInQuad, easeOutQuad, easeOutBounce and punch.
/// </summary>
public enum LeanTweenType
{
    notUsed,
    linear,
    easeInOutQuad,
    easeInCubic,
    easeOutCubic,
    easeInOutCubic,
    easeOutQuint,
    easeInSine,
    easeOutSine,
    easeInOutSine,
    easeOutCirc
}

public class LTDescr
{
    internal GameObject target;
    internal float time;
    internal float delay;
    internal float passed;
    internal bool started;
    internal bool destroyOnComplete;
    internal LeanTweenType easeType = LeanTweenType.linear;
    internal Func<Action<float>> start;
    internal Action<float> apply;
    internal Action<float> onUpdateFloat;
    internal Action onComplete;
    internal Action<object> onCompleteObject;
    internal object onCompleteParam;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public LTDescr setEaseInSine()
    {
        return setEase(LeanTweenType.easeInSine);
    }

    public LTDescr setDestroyOnComplete(bool doesDestroy)
    {
        destroyOnComplete = doesDestroy;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        onUpdateFloat = onUpdate;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnComplete(Action<object> onComplete)
    {
        onCompleteObject = onComplete;
        return this;
    }

    public LTDescr setOnCompleteParam(object onCompleteParam)
    {
        this.onCompleteParam = onCompleteParam;
        return this;
    }

    internal void CallOnComplete()
    {
        if (onComplete != null)
        {
            onComplete();
        }
        if (onCompleteObject != null)
        {
            onCompleteObject(onCompleteParam);
        }
    }
}

public static class LeanTween
{
    private static readonly List<LTDescr> _tweens = new List<LTDescr>();
    private static LeanTweenRunner _runner;

    // ----- position -----

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Lerp(t.position, to, v => t.position = v));
    }

    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 from = t.position;
            return r => t.position = Vector3.LerpUnclamped(from, to.position, r);
        });
    }

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        return Add(rectTrans.gameObject, time, () => Lerp(rectTrans.anchoredPosition3D, to, v => rectTrans.anchoredPosition3D = v));
    }

    public static LTDescr move(GameObject gameObject, LTBezierPath to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => r => t.position = to.point(r));
    }

    public static LTDescr move(GameObject gameObject, LTSpline to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => r => t.position = to.point(r));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Lerp(t.localPosition, to, v => t.localPosition = v));
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Lerp(t.localPosition.y, to, v =>
        {
            Vector3 p = t.localPosition;
            p.y = v;
            t.localPosition = p;
        }));
    }

    // ----- rotation -----

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 from = t.eulerAngles;
            Vector3 end = new Vector3(ClosestAngle(from.x, to.x), ClosestAngle(from.y, to.y), ClosestAngle(from.z, to.z));
            return r => t.eulerAngles = Vector3.LerpUnclamped(from, end, r);
        });
    }

    /// <summary>Turns the rect about its forward axis by the given number of degrees.</summary>
    public static LTDescr rotate(RectTransform rectTrans, float to, float time)
    {
        return Add(rectTrans.gameObject, time, () =>
        {
            Quaternion from = rectTrans.localRotation;
            return r => rectTrans.localRotation = from * Quaternion.AngleAxis(to * r, Vector3.forward);
        });
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 from = t.localEulerAngles;
            float end = ClosestAngle(from.z, to);
            return r => t.localEulerAngles = new Vector3(from.x, from.y, Mathf.LerpUnclamped(from.z, end, r));
        });
    }

    // ----- scale and size -----

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Lerp(t.localScale, to, v => t.localScale = v));
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        return scale(rectTrans.gameObject, to, time);
    }

    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () => Lerp(t.localScale.y, to, v =>
        {
            Vector3 s = t.localScale;
            s.y = v;
            t.localScale = s;
        }));
    }

    public static LTDescr size(RectTransform rectTrans, Vector2 to, float time)
    {
        return Add(rectTrans.gameObject, time, () =>
        {
            Vector2 from = rectTrans.sizeDelta;
            return r => rectTrans.sizeDelta = from + (to - from) * r;
        });
    }

    // ----- alpha -----

    /// <summary>Fades the UI graphic (image) on the rect.</summary>
    public static LTDescr alpha(RectTransform rectTrans, float to, float time)
    {
        Graphic graphic = rectTrans.GetComponent<Graphic>();
        return Add(rectTrans.gameObject, time, () =>
        {
            if (graphic == null)
            {
                return r => { };
            }
            return Lerp(graphic.color.a, to, v =>
            {
                Color c = graphic.color;
                c.a = v;
                graphic.color = c;
            });
        });
    }

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        return Add(canvasGroup.gameObject, time, () => Lerp(canvasGroup.alpha, to, v => canvasGroup.alpha = v));
    }

    // ----- values and calls -----

    public static LTDescr value(float from, float to, float time)
    {
        return value((GameObject)null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        LTDescr d = null;
        d = Add(gameObject, time, () => r =>
        {
            if (d.onUpdateFloat != null)
            {
                d.onUpdateFloat(Mathf.LerpUnclamped(from, to, r));
            }
        });
        return d;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
    }

    public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time)
    {
        return Add(gameObject, time, () => r => callOnUpdate(Vector3.LerpUnclamped(from, to, r)));
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(null, delayTime, () => r => { }).setOnComplete(callback);
    }

    // ----- queries and cancelling -----

    public static bool isTweening(GameObject gameObject)
    {
        return _tweens.Exists(d => d.target == gameObject && gameObject != null);
    }

    public static void cancel(GameObject gameObject)
    {
        cancel(gameObject, false);
    }

    public static void cancel(RectTransform rectTrans)
    {
        cancel(rectTrans.gameObject, false);
    }

    /// <summary>Stops every tween on the object, calling their completion callbacks when asked.</summary>
    public static void cancel(GameObject gameObject, bool callOnComplete)
    {
        List<LTDescr> cancelled = _tweens.FindAll(d => d.target == gameObject && gameObject != null);
        _tweens.RemoveAll(cancelled.Contains);
        if (callOnComplete)
        {
            foreach (LTDescr d in cancelled)
            {
                d.CallOnComplete();
            }
        }
    }

    // ----- the frame loop -----

    private static LTDescr Add(GameObject target, float time, Func<Action<float>> start)
    {
        if (_runner == null)
        {
            GameObject host = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(host);
            _runner = host.AddComponent<LeanTweenRunner>();
        }

        LTDescr d = new LTDescr { target = target, time = time, start = start };
        _tweens.Add(d);
        return d;
    }

    internal static void Update(float deltaTime)
    {
        foreach (LTDescr d in _tweens.ToArray())
        {
            if (!_tweens.Contains(d))
            {
                continue;
            }
            if (!ReferenceEquals(d.target, null) && d.target == null)
            {
                _tweens.Remove(d);
                continue;
            }

            float dt = deltaTime;
            if (d.delay > 0f)
            {
                d.delay -= dt;
                if (d.delay > 0f)
                {
                    continue;
                }
                dt = -d.delay;
            }
            if (!d.started)
            {
                d.started = true;
                d.apply = d.start();
            }

            d.passed += dt;
            float ratio = d.time <= 0f ? 1f : Mathf.Clamp01(d.passed / d.time);
            d.apply(Ease(d.easeType, ratio));

            if (ratio >= 1f)
            {
                _tweens.Remove(d);
                d.CallOnComplete();
                if (d.destroyOnComplete && d.target != null)
                {
                    UnityEngine.Object.Destroy(d.target);
                }
            }
        }
    }

    private static Action<float> Lerp(Vector3 from, Vector3 to, Action<Vector3> set)
    {
        return r => set(Vector3.LerpUnclamped(from, to, r));
    }

    private static Action<float> Lerp(float from, float to, Action<float> set)
    {
        return r => set(Mathf.LerpUnclamped(from, to, r));
    }

    /// <summary>The end angle nearest to the start, so a rotation takes the short way round.</summary>
    private static float ClosestAngle(float from, float to)
    {
        float delta = Mathf.Repeat(to - from, 360f);
        return from + (delta > 180f ? delta - 360f : delta);
    }

    internal static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
            case LeanTweenType.easeInCubic:
                return t * t * t;
            case LeanTweenType.easeOutCubic:
                return 1f - Mathf.Pow(1f - t, 3f);
            case LeanTweenType.easeInOutCubic:
                return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
            case LeanTweenType.easeOutQuint:
                return 1f - Mathf.Pow(1f - t, 5f);
            case LeanTweenType.easeInSine:
                return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case LeanTweenType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI / 2f);
            case LeanTweenType.easeInOutSine:
                return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
            case LeanTweenType.easeOutCirc:
                return Mathf.Sqrt(1f - Mathf.Pow(t - 1f, 2f));
            default:
                return t;
        }
    }
}

/// <summary>Drives LeanTween from the frame loop.</summary>
internal class LeanTweenRunner : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Update(Time.deltaTime);
    }
}
