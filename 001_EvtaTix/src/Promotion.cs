/*
 * Base for a UI promotion that is shown or hidden with scale and alpha tweens. A caller sets
 * TargetState and TargetParent, then calls TransitionPromo, which compares them with the current
 * state to choose fade-out, fade-in, or reparent and fade-in, and passes the given callback to
 * every tween it starts. The PromoState setter applies each state's starting scale, alpha and
 * active flag, so every fade begins from a known point. Subclasses supply InitPromo, and CompareTo
 * orders promotions by end time.
 */
using EvtaTix.GameModes;
using EvtaTix.Promotions;
using EvtaTix.Utilities;
using UnityEngine;

public abstract class Promotion : MonoBehaviour, System.IComparable<Promotion>
{
  public enum PromotionState
  {
    Out,
    In,
    TransitionOut,
    TransitionIn,
  }

  /// <summary>
  /// Backing field of PromoState; TransitionPromo reads it directly to choose a branch.
  /// </summary>
  [SerializeField] private PromotionState _promoState;
  private PromotionState _targetState;
  private RectTransform _targetParent;

  private RectTransform _currentParent;

  /// <summary>
  /// Ease and duration cached by TransitionPromo for FadeIn and FadeOut, which take no arguments.
  /// </summary>
  private LeanTweenType _fadeInEase;
  private LeanTweenType _fadeOutEase;
  private float _fadeDuration;

  [Header("Common:")] [SerializeField] private ParticleSystem[] _particleSystems;
  [SerializeField] private RectTransform _rootTransform;
  [SerializeField] private CanvasGroup _canvasGroup;

  private bool _promoActive;
  private bool _hasTimer;
  private System.DateTime _endTime;

  public PromotionState PromoState
  {
    get { return _promoState; }
    set
    {
      // Transition states set the start of their tween: TransitionIn begins at scale zero and
      // alpha 0, TransitionOut at full scale and alpha, and both keep the object active so the
      // tween can play.
      switch (value)
      {
        case PromotionState.Out:
          _rootTransform.localScale = Vector3.zero;
          _canvasGroup.alpha = 0;
          gameObject.SetActive(false);
          break;
        case PromotionState.In:
          _rootTransform.localScale = Vector3.one;
          _canvasGroup.alpha = 1;
          gameObject.SetActive(true);
          break;
        case PromotionState.TransitionIn:
          _rootTransform.localScale = Vector3.zero;
          _canvasGroup.alpha = 0;
          gameObject.SetActive(true);
          break;
        case PromotionState.TransitionOut:
          _rootTransform.localScale = Vector3.one;
          _canvasGroup.alpha = 1;
          gameObject.SetActive(true);
          break;
      }
      _promoState = value;
    }
  }

  public PromotionState TargetState
  {
    get { return _targetState; }
    set { _targetState = value; }
  }

  public RectTransform TargetParent
  {
    get { return _targetParent; }
    set { _targetParent = value; }
  }

  public RectTransform RootTransform
  {
    get { return _rootTransform; }
  }

  public bool PromoActive
  {
    get { return _promoActive; }
    set { _promoActive = value; }
  }

  public bool HasTimer
  {
    get { return _hasTimer; }
    set { _hasTimer = value; }
  }

  public System.DateTime EndTime
  {
    get { return _endTime; }
    set { _endTime = value; }
  }

  /// <summary>
  /// Callback from the latest TransitionPromo; it is registered on both the scale and the alpha
  /// tween, so it runs once as each of them finishes.
  /// </summary>
  private System.Action OnComplete;

  public abstract void InitPromo(bool force = false, bool active = false);

  public virtual void EnableParticles()
  {
    foreach (var ps in _particleSystems)
    {
      ps.Play();
    }
  }

  public virtual void DisableParticles()
  {
    foreach (var ps in _particleSystems)
    {
      ps.Stop();
    }
  }


  private void MoveToPosY(LeanTweenType easeType, float duration, float posY)
  {
    if (gameObject.activeInHierarchy)
    {
      gameObject.SetActive(true);
    }

    var targetPosition = new Vector3(0, posY, 0);
    LeanTween.move(_rootTransform, targetPosition, duration)
      .setEase(easeType)
      .setOnComplete(OnComplete);
  }

  private void FadeIn()
  {
    if (gameObject.activeInHierarchy)
    {
      gameObject.SetActive(true);
    }

    // Stops tweens still running on this object, such as an unfinished fade-out, before the
    // fade-in starts.
    if (LeanTween.isTweening(gameObject))
    {
      LeanTween.cancel(gameObject);
    }

    EnableParticles();

    LeanTween.scale(_rootTransform, Vector3.one, _fadeDuration)
      .setEase(_fadeInEase)
      .setOnComplete(OnComplete);
    LeanTween.alphaCanvas(_canvasGroup, 1, _fadeDuration)
      .setEase(_fadeInEase)
      .setOnComplete(OnComplete);
  }

  private void FadeOut()
  {
    if (gameObject.activeInHierarchy)
    {
      gameObject.SetActive(true);
    }

    if (LeanTween.isTweening(gameObject))
    {
      LeanTween.cancel(gameObject);
    }

    DisableParticles();

    LeanTween.scale(_rootTransform, Vector3.zero, _fadeDuration)
      .setEase(_fadeOutEase)
      .setOnComplete(OnComplete);
    LeanTween.alphaCanvas(_canvasGroup, 0, _fadeDuration)
      .setEase(_fadeOutEase)
      .setOnComplete(OnComplete);
  }

  public void TransitionPromo(LeanTweenType easeTypeIn, LeanTweenType easeTypeOut, float duration,
    System.Action onComplete)
  {
    _fadeInEase = easeTypeIn;
    _fadeOutEase = easeTypeOut;
    _fadeDuration = duration;

    OnComplete = onComplete;

    // Only In to Out, Out to In, and In to In with a new holder start tweens; for Out to Out or a
    // state still in transition nothing runs and the callback is not invoked.
    if (_promoState == PromotionState.In && _targetState == PromotionState.Out)
    {
      PromoState = PromotionState.TransitionOut;
      FadeOut();
    }
    else if (_promoState == PromotionState.Out && _targetState == PromotionState.In)
    {
      PromoState = PromotionState.TransitionIn;
      if (_targetParent != null)
      {
        // worldPositionStays is false, so the promo keeps its local layout under the new holder.
        _rootTransform.SetParent(_targetParent, false);
      }

      FadeIn();
    }

    // Both branches above set a transition state, so this runs only when neither did; a promo
    // already shown but given a different holder moves there and fades in again from scale zero.
    if (_promoState == PromotionState.In && _targetState == PromotionState.In)
    {
      if (_targetParent != null)
      {
        if (_targetParent == null)
        {
          PromoState = PromotionState.TransitionOut;
          FadeOut();
        }
        else if (_targetParent != RootTransform.parent)
        {
          PromoState = PromotionState.TransitionIn;
          if (_targetParent != null)
          {
            _rootTransform.SetParent(_targetParent, false);
          }

          FadeIn();
        }
      }
    }
  }

  /// <summary>
  /// Ascending by end time, so List.Sort puts the promo that ends first earliest: one ending in one
  /// hour comes before one ending in three.
  /// </summary>
  public int CompareTo(Promotion other)
  {
    return _endTime.CompareTo(other._endTime);
  }
}
