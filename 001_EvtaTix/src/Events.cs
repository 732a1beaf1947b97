using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Process-wide hub holding one delegate chain per exact event type. It is created eagerly and
/// reached only through Instance.
/// </summary>
public class Events {
    
    public delegate void EventDelegate<T>(T e) where T : GameEvent;

    private readonly Dictionary<Type, Delegate> _delegates = new Dictionary<Type, Delegate>();

    private Events()
    {
    }

    private static Events _instance = new Events();

    // Add brief statistics of number of listeners of each event type to help debug event handling
    static Dictionary<Type, int> Listeners = new Dictionary<Type, int>();

    /// <summary>
    /// The total sums only positive counts, while the breakdown below prints every entry, including
    /// zero or lower.
    /// </summary>
    public static void PrintListeners()
    {
        int total = 0;
        foreach (var n in Listeners.Values)
        {
            if (n > 0)
            {
                total += n;
            }
        }
        Debug.Log("Total number of event listeners is " + total);
        Debug.Log("Breakdown of listeners by event type follows");
        foreach (var e in Listeners)
        {
            Debug.Log(string.Format("{0} has {1} listeners.\n", e.Key, e.Value));
        }
    }

    public static Events Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Register an event listener for the given event type.
    /// </summary>
    /// <typeparam name="T">The event type to listen for.</typeparam>
    /// <param name="listener">The method to invoke when the event occurs.</param>
    /// <param name="allowRegisterDuplicates">An option to allow multiple registrations of the same listener.</param>
    public void AddListener<T>(EventDelegate<T> listener, bool allowRegisterDuplicates = false) where T : GameEvent
    {
        Delegate d;
        // Without duplicates allowed, removing first leaves a single copy of this listener, so a
        // raise calls it once however often it subscribed.
        if (_delegates.TryGetValue(typeof(T), out d))
        {
            if (!allowRegisterDuplicates)
            {
                //by default, when adding a listener first remove it to ensure its only executed once
                d = Delegate.Remove(d, listener);
            }

            _delegates[typeof(T)] = Delegate.Combine(d, listener);
        }
        else
        {
            _delegates[typeof(T)] = listener;
        }
        // The count rises on every call, even when an existing registration was replaced rather
        // than added.
        if (Listeners.ContainsKey(typeof(T)))
        {
            Listeners[typeof(T)] += 1;
        }
        else
        {
            Listeners.Add(typeof(T), 1);
        }
    }

    /// <summary>
    /// Unregister an event listener for the given event type.
    /// </summary>
    /// <typeparam name="T">The event type connecting the listener.</typeparam>
    /// <param name="listener">The method to invoke when the event occurs.</param>
    public void RemoveListener<T>(EventDelegate<T> listener) where T : GameEvent
    {
        Delegate d;

        if (_delegates.TryGetValue(typeof(T), out d))
        {
            // Removing the last handler yields null, so the key is dropped and later raises find
            // nothing for this type.
            var tempDel = Delegate.Remove(d, listener);
            Listeners[typeof(T)] -= 1;
            if (tempDel == null)
            {
                _delegates.Remove(typeof(T));
            }
            else
            {
                _delegates[typeof(T)] = tempDel;
            }
        }
    }

    /// <summary>
    /// Raise an event of the given type.
    /// </summary>
    /// <typeparam name="T">The event type to raise.</typeparam>
    /// <param name="e">The event to raise.</param>
    public void Raise<T>(T e) where T : GameEvent
    {
        if (e == null)
        {
            throw new ArgumentNullException("e");
        }
        // With no listeners for T this returns silently. Listeners run synchronously in
        // subscription order, and an exception in one stops the rest.
        Delegate d;
        if (_delegates.TryGetValue(typeof(T), out d))
        {
            //ensure no breaks if the event doesn't exist
            //otherwise there will be blank references here as well
            var callback = d as EventDelegate<T>;
            if (callback != null)
            {
                callback(e);
            }

        }
    }
}
