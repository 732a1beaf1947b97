/*
 * Places a set of promotions into a limited number of holder slots and animates them there. Init
 * removes null entries, initialises every promo and subscribes to daily spin, progress event and
 * tournament event updates; each update re-initialises the promos of the matching type and reruns
 * UpdatePromotions. UpdatePromotions ranks the active promos, gives each a target state and
 * holder, and starts a coroutine that waits for any earlier pass before calling TransitionPromo on
 * every promo. OnTransitionComplete settles the transition states once no promo is tweening.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvtaTix.GameModes;
using EvtaTix.Promotions;
using EvtaTix.Utilities;
using UnityEngine;

public class PromotionsController : MonoBehaviour
{
  /// <summary>
  /// Set when a pass starts; OnTransitionComplete clears it once no promo is tweening, and later
  /// passes wait on it.
  /// </summary>
  private bool _transitioning;

  [Header("Animation:")] [SerializeField] private float _fadeDuration;
  [SerializeField] private LeanTweenType _fadeInEase;
  [SerializeField] private LeanTweenType _fadeOutEase;

  [Header("Promotions:")] [SerializeField]
  private Promotion[] _promotions;

  [SerializeField] private RectTransform[] _promoHolders;

  private List<Promotion> _timedPromotions;
  private List<Promotion> _activePromotions;
  private List<Promotion> _inactivePromotions;

  [Header("Misc:")] [SerializeField] private RectTransform _rectTransform;

  public void Init()
  {
    _transitioning = false;
    PreprocessPromos();

    // The lists must exist before InitPromos, because it ends in UpdatePromotions, which clears
    // them.
    _timedPromotions = new List<Promotion>();
    _activePromotions = new List<Promotion>();
    _inactivePromotions = new List<Promotion>();

    InitPromos();

    Events.Instance.AddListener<DailySpinHUDUpdateEvent>(OnDailySpinEvent);
    Events.Instance.AddListener<ProgressEventUpdatedEvent>(OnProgressEventUpdated);
    Events.Instance.AddListener<TournamentEventUpdatedEvent>(OnTournamentEventUpdatedEvent);
  }

  void PreprocessPromos()
  {
    bool bHasNull = false;

    for (int i = 0; i < _promotions.Length; i++)
    {
      if (_promotions[i] == null)
      {
        DebugLog.LogWarning("Null promo", this);
        bHasNull = true;
      }
    }

    if (bHasNull)
    {
      // The array is rebuilt only when a null was found; UpdatePromotions and the event handlers
      // read each entry without a null check.
      _promotions = _promotions.Where(x => x != null).ToArray();
    }
  }

  private void OnDestroy()
  {
    Events.Instance.RemoveListener<DailySpinHUDUpdateEvent>(OnDailySpinEvent);
    Events.Instance.RemoveListener<ProgressEventUpdatedEvent>(OnProgressEventUpdated);
    Events.Instance.RemoveListener<TournamentEventUpdatedEvent>(OnTournamentEventUpdatedEvent);
  }

  void InitPromos()
  {
    foreach (var promo in _promotions)
    {
      if (promo == null)
      {
        continue;
      }

      promo.InitPromo();
    }

    UpdatePromotions();
  }

  #region Logic

  void UpdatePromotions()
  {
    _timedPromotions.Clear();
    _activePromotions.Clear();
    _inactivePromotions.Clear();

    //Add active promos to lists
    foreach (var promo in _promotions)
    {
      if (promo.PromoActive)
      {
        if (promo.HasTimer)
        {
          _timedPromotions.Add(promo);
        }
        else
        {
          // Exact type match, so subclasses don't count; a DailyLoginPromotion goes to the front
          // of the untimed promos.
          if (promo.GetType() == typeof(DailyLoginPromotion))
          {
            _activePromotions.Insert(0, promo);
          }
          else
          {
            _activePromotions.Add(promo);
          }
        }
      }
      else
      {
        _inactivePromotions.Add(promo);
      }
    }

    // Timed promos sort by end time and follow all untimed ones. With 3 holders, DailyLogin,
    // untimed A, and timed T1 and T2 where T2 ends first, the order is DailyLogin, A, T2, T1, and
    // T1 gets Out with no holder.
    _timedPromotions.Sort();

    _activePromotions.AddRange(_timedPromotions);

    foreach (var promo in _inactivePromotions)
    {
      promo.TargetState = Promotion.PromotionState.Out;
      promo.TargetParent = null;
    }

    for (int i = 0; i < _activePromotions.Count; i++)
    {
      if (i < _promoHolders.Length)
      {
        _activePromotions[i].TargetState = Promotion.PromotionState.In;
        _activePromotions[i].TargetParent = _promoHolders[i];
      }
      else
      {
        _activePromotions[i].TargetState = Promotion.PromotionState.Out;
        _activePromotions[i].TargetParent = null;
      }
    }

    StartCoroutine(StartPromoTransitions());
  }

  #endregion

  #region Events

  public void OnDailySpinEvent(DailySpinHUDUpdateEvent ev)
  {
    foreach (var promo in _promotions)
    {
      if (promo.GetType() == typeof(DailyLoginPromotion))
      {
        // The daily login promo is re-initialised with force true, and its active flag comes from
        // the event's Enable.
        promo.InitPromo(true, ev.Enable);
      }
    }

    UpdatePromotions();
  }

  public void OnProgressEventUpdated(ProgressEventUpdatedEvent ev)
  {
    foreach (var promo in _promotions)
    {
      if (promo.GetType() == typeof(ProgressEventPromotion))
      {
        promo.InitPromo();
      }
    }

    UpdatePromotions();
  }

  public void OnTournamentEventUpdatedEvent(TournamentEventUpdatedEvent ev)
  {
    foreach (var promo in _promotions)
    {
      if (promo.GetType() == typeof(TournamentEventPromotion))
      {
        promo.InitPromo();
      }
    }

    UpdatePromotions();
  }

  #endregion

  #region Callbacks

  private void OnTransitionComplete()
  {
    foreach (var promo in _promotions)
    {
      // Returns while any promo is still tweening, which leaves _transitioning set until a later
      // call finds none; promos checked before that point may already be settled.
      if (LeanTween.isTweening(promo.gameObject))
      {
        return;
      }

      if (promo.PromoState == Promotion.PromotionState.TransitionIn)
      {
        promo.PromoState = Promotion.PromotionState.In;
      }
      else if (promo.PromoState == Promotion.PromotionState.TransitionOut)
      {
        promo.PromoState = Promotion.PromotionState.Out;
      }
    }

    _transitioning = false;
  }

  #endregion

  #region Coroutines

  private IEnumerator StartPromoTransitions()
  {
    // Each UpdatePromotions call starts its own coroutine, which waits here until the previous
    // pass has cleared _transitioning.
    WaitWhile wait = new WaitWhile(() => _transitioning == true);
    yield return wait;

    _transitioning = true;
    foreach (var promo in _promotions)
    {
      promo.TransitionPromo(_fadeInEase, _fadeOutEase, _fadeDuration, OnTransitionComplete);
    }

    // Also called directly: if no promo starts a tween in this pass, no tween callback fires and
    // _transitioning would stay true.
    OnTransitionComplete();
  }

  #endregion
}
