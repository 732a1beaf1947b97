/*
 * Instantiates a prefab as a child of this object in Awake or in Start, as chosen in the
 * inspector; parenting with worldPositionStays false keeps the prefab's local position, rotation
 * and scale.
 */
using UnityEngine;

public class InstantiateOnStart : MonoBehaviour
{
    private enum Event
    {
        Awake,
        Start
    }

    [SerializeField] private GameObject _gameObject;

    [SerializeField] private Event _event = Event.Start;

    private GameObject _instance;


    private void Awake()
    {
        if (_event == Event.Awake)
        {
            Instantiate();
        }
    }

    private void Start()
    {
        if (_event == Event.Start)
        {
            Instantiate();
        }
    }

    private void Instantiate()
    {
        _instance = Instantiate(_gameObject);
        _instance.transform.SetParent(transform, false);
    }
}
