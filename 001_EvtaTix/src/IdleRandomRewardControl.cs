/*
 * A timed, tappable random reward that shows its remaining time and removes itself. Init stores
 * the reward ID, starts a coroutine that destroys the object after the lifetime, and tweens the
 * timer bar from 1 down to 0 over the same span. A first tap cancels the timeout and the tween,
 * raises SpawnObstacleEvent with the reward ID, and restarts the destroy coroutine with no wait.
 * The _claimed flag makes later taps do nothing.
 */
#region

using System.Collections;
using System.Collections.Generic;
using EvtaTix.Constants;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

public class IdleRandomRewardControl : MonoBehaviour, IPointerDownHandler
{
    public class SpawnObstacleEvent : GameEvent
    {
        public string RewardId { get; set;} 
    }
    
    
    [SerializeField] private Slider _timerBar;
    [SerializeField] private float TravelTime = 1.0f;
    [SerializeField] private Animator _controller;

    private string _rewardId = string.Empty;
    private IEnumerator _destroyCoroutine;
    private bool _claimed;
    
    private readonly int OUT = Animator.StringToHash("Out");
    
    public void Init(string rewardId, float lifetime)
    {
        _rewardId = rewardId;
        _destroyCoroutine = DestroyCoroutine(lifetime);
        StartCoroutine(_destroyCoroutine); 
        LeanTween.value(gameObject, 0, 1, lifetime).setOnUpdate((float v) =>
        {
            _timerBar.value = 1-v;
        });
    }
    
    private IEnumerator DestroyCoroutine(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        // Set on timeout as well, so a tap during the out animation is ignored.
        _claimed = true;
        _controller.SetTrigger(OUT);
        // Gives the Out animation a quarter second before the object is destroyed.
        yield return new WaitForSeconds(0.25f);
        Destroy(gameObject);
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        if (_claimed) return;
        _claimed = true;
        if (_destroyCoroutine != null)
        {
            StopCoroutine(_destroyCoroutine);
            _destroyCoroutine = null;
        }
        LeanTween.cancel(gameObject);
        Events.Instance.Raise<SpawnObstacleEvent>(new SpawnObstacleEvent() { RewardId = _rewardId });
        _destroyCoroutine = DestroyCoroutine(0);
        StartCoroutine(_destroyCoroutine); 
    }
}
