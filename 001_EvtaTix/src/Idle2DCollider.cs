/*
 * Raises an EnterEvent through Events.Instance, carrying this object's type and GameObject, when
 * another collider whose Idle2DCollider type equals _targetType enters this trigger. With
 * _fireOnce set, it raises at most once per enable cycle.
 */
using UnityEngine;

public class Idle2DCollider : MonoBehaviour
{
    public class EnterEvent : GameEvent
    {
        public Idle2DCollider.ColliderType Type { get; set; }
        public GameObject GameObject { get; set; }
    }

    public enum ColliderType
    {
        None,
        Obstacle,
        Runner,
        Reward,
        Coin
    }

    public Idle2DCollider.ColliderType Type => _type;

    [SerializeField]
    private Idle2DCollider.ColliderType _type;

    [SerializeField]
    private Idle2DCollider.ColliderType _targetType = Idle2DCollider.ColliderType.Runner;

    [SerializeField]
    private bool _fireOnce = true;
    private bool _eventFired;
    private Collider2D _collider;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // _eventFired only suppresses repeats while _fireOnce is true.
        if (!_fireOnce || !_eventFired)
        {
            var component = collision.gameObject.GetComponent<Idle2DCollider>();
            // Colliders without an Idle2DCollider are ignored.
            if (component != null && component.Type == _targetType)
            {
                _eventFired = true;
                Events.Instance.Raise(new Idle2DCollider.EnterEvent
                {
                    Type = _type,
                    GameObject = gameObject
                });
            }
        }
    }

    private void OnEnable()
    {
        // Relies on Awake having cached _collider, which Unity runs before the first OnEnable.
        _collider.enabled = true;
    }

    private void OnDisable()
    {
        _collider.enabled = false;
        // Clearing the flag lets the object fire again after being re-enabled.
        _eventFired = false;
    }

    private void Awake()
    {
        _collider = GetComponent<Collider2D>();
    }
}
