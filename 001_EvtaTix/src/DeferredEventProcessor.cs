using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// DeferredEventProcessor let's you queue up events to be executed on the main thread. Thus, it is 
/// useful for callbacks that happen on other threads. Queued events will be executed as soon as possible 
/// after a frame, prior to Unity's other frame processing. There are two events queues: queued events 
/// and executing events.  In one frame, the processor will move the queued events into the executing
/// event queue and then execute all of the executing events.  Executing events are removed as they are 
/// processed.
/// A coroutine can be used to queue up an event after a delay.
/// </summary>
public class DeferredEventProcessor : SingletonGameObject<DeferredEventProcessor>
{
	// Lock used to ensure only one thread accesses queued events at a time.
	object m_queueLock = new object();

	// New events are queued here, waiting to be moved to executing events at the start of the next frame.
	List<System.Action> m_queuedEvents = new List<System.Action>();

	// Events that are ready to execute on this frame.
	List<System.Action> m_executingEvents = new List<System.Action>();

	/// <summary>
	/// Queues an event to the end of the queued events list. The event will move to the executing events 
	/// before the next frame.
	/// </summary>
	/// <param name="action">Event to queue for script execution.</param>
	public void QueueEvent(Action action)
	{
		// Locked because QueueEvent may be called from other threads.
		lock (m_queueLock)
		{
			m_queuedEvents.Add(action);
		}
	}

	/// <summary>
	/// Queues an event after adelay of delaySeconds. The wait starts on the first frame that this method
	/// is invoked, not at the end of the frame.
	/// </summary>
	/// <param name="action">Event to queue after delay.</param>
	/// <param name="delaySeconds">Time in seconds to wait before queueing the event.</param>
	public void QueueEvent(Action action, float delaySeconds)
	{
		// StartCoroutine is a Unity API call, so this overload must be called on the main thread.
		StartCoroutine(QueueEventCoroutine(action, delaySeconds));
	}

	/// <summary>
	/// A coroutine that waits 'delay' seconds and invokes QueueEvent after the delay has elapsed.
	/// </summary>
	IEnumerator QueueEventCoroutine(Action action, float delay)
	{
		// Scaled time: the delay stretches with Time.timeScale and never ends while it is 0.
		yield return new UnityEngine.WaitForSeconds(delay);
		QueueEvent(action);
	}

	void Update()
	{
		// Moves events out under the lock and runs them outside it, so actions may queue more
		// events; those run next frame.
		MoveQueuedEventsToExecuting();

		// Only touched on the main thread, so no lock is needed.
		while (m_executingEvents.Count > 0)
		{
			Action action = m_executingEvents[0];
			// Removed before it runs, so a throwing action is not retried; the rest run next
			// frame.
			m_executingEvents.RemoveAt(0);
			action();
		}
	}

	void MoveQueuedEventsToExecuting()
	{
		lock (m_queueLock)
		{
			// Keeps queue order, so events run first in, first out.
			while (m_queuedEvents.Count > 0)
			{
				Action action = m_queuedEvents[0];
				m_executingEvents.Add(action);
				m_queuedEvents.RemoveAt(0);
			}
		}
	}
}
