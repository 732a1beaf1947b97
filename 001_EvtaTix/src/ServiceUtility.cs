/*
 * Runs handlers once the requested services are registered with CommonServiceFactory, polling each
 * frame in a coroutine hosted on the GameManager singleton. The multi-service overloads always
 * poll. WaitForService<T> calls its handler at once when the service already exists; otherwise it
 * counts itself as a waiter and raises a ServiceWaitEvent when the first wait begins and when the
 * last one ends.
 */
using System;
using System.Collections;
using EvtaTix;
using TorneVik.Client.Services;
using TorneVik.Common;

public static class ServiceUtility
{
    /// <summary>
    /// Yields one frame at a time until predicate returns true. The predicates here also invoke the
    /// handler, so it runs once, on the frame the check first passes.
    /// </summary>
    private static IEnumerator Watch(Func<bool> predicate)
    {
        while (!predicate())
        {
            yield return null;
        }
    }

    public static void WaitForServices<T, U>(Action<T, U> handler) where T : class where U : class
    {
        // StartCoroutine runs up to the first yield at once, so if all services already exist, the
        // handler runs before this call returns.
        SingletonGameObject<GameManager>.Instance.StartCoroutine(Watch(() =>
        {
            bool result = CommonServiceFactory.ServiceExists<T>() && CommonServiceFactory.ServiceExists<U>();
            if (result)
            {
                handler(CommonServiceFactory.GetService<T>(), CommonServiceFactory.GetService<U>());
            }

            return result;
        }));
    }

    public static void WaitForServices<T, U, V>(Action<T, U, V> handler) where T : class where U : class where V : class
    {
        SingletonGameObject<GameManager>.Instance.StartCoroutine(Watch(() =>
        {
            bool result = CommonServiceFactory.ServiceExists<T>() && CommonServiceFactory.ServiceExists<U>() && CommonServiceFactory.ServiceExists<V>();
            if (result)
            {
                handler(CommonServiceFactory.GetService<T>(), CommonServiceFactory.GetService<U>(), CommonServiceFactory.GetService<V>());
            }

            return result;
        }));
    }

    public static void WaitForServices<T, U, V, W>(Action<T, U, V, W> handler) where T : class where U : class where V : class where W: class
    {
        SingletonGameObject<GameManager>.Instance.StartCoroutine(Watch(() =>
        {
            bool result = CommonServiceFactory.ServiceExists<T>() && CommonServiceFactory.ServiceExists<U>() && CommonServiceFactory.ServiceExists<V>() && CommonServiceFactory.ServiceExists<W>();
            if (result)
            {
                handler(CommonServiceFactory.GetService<T>(), CommonServiceFactory.GetService<U>(), CommonServiceFactory.GetService<V>(), CommonServiceFactory.GetService<W>());
            }

            return result;
        }));
    }

    public static void WaitForService<T>(Action<T> handler) where T : class
    {
        if (CommonServiceFactory.ServiceExists<T>())
        {
            handler(CommonServiceFactory.GetService<T>());
        }
        else
        {
            NotifyStartWaiting();
            SingletonGameObject<GameManager>.Instance.StartCoroutine(Watch(() =>
            {
                var result = CommonServiceFactory.ServiceExists<T>();
                if (result)
                {
                    // The waiting-ended event is raised before the handler runs.
                    NotifyFinishWaiting();
                    handler(CommonServiceFactory.GetService<T>());
                }

                return result;
            }));
        }
    }

    /// <summary>
    /// Because of the post-increment, only the change from zero waiters to one raises the event.
    /// </summary>
    private static void NotifyStartWaiting()
    {
        if (_numWaitingFor++ == 0)
        {
            _notifyEvent.IsWaiting = true;
            DomainEvents.Raise(_notifyEvent);
        }
    }

    private static void NotifyFinishWaiting()
    {
        if (--_numWaitingFor == 0)
        {
            _notifyEvent.IsWaiting = false;
            DomainEvents.Raise(_notifyEvent);
        }

        // Keeps the count from going below zero, so an unmatched finish cannot suppress the start
        // event of the next wait.
        if (_numWaitingFor < 0)
        {
            _numWaitingFor = 0;
        }
    }

    private static int _numWaitingFor = 0;
    /// <summary>
    /// A single shared event instance is mutated before each raise, so its IsWaiting value always
    /// reflects the latest raise.
    /// </summary>
    private static ServiceWaitEvent _notifyEvent = new ServiceWaitEvent();
}

public class ServiceWaitEvent : IDomainEvent
{
    public bool IsWaiting
    {
        get;
        set;
    }
}
