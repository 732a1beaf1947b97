using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    /// <summary>
    /// Runs jobs on one background thread and hands their completions back to the main thread
    /// through Update. On WebGL there is no thread, and work runs inline.
    /// </summary>
    public class BackgroundWork : MonoBehaviour
    {
	    public static event Action<Action, bool> OnWorkBegin;
	    public static event Action<Action, bool> OnWorkEnd;

		public static bool UseThread
		{
			get { return _useThread; }
			set { _useThread = value; }
		}

        private readonly Queue<Job> _pendingJobs = new Queue<Job>();
        private readonly Queue<Action> _pendingMainThreadWork = new Queue<Action>();
        private readonly AutoResetEvent _workReadyEvent = new AutoResetEvent(false);
        
        private volatile bool _isMainThreadWorkPending;
        private Thread _workThread;
        private static bool _useThread;
        private bool _wasApplicationPaused;
	    private bool _isRunning;

		static BackgroundWork()
		{
 			var shouldUseSeperateThread = Application.platform != RuntimePlatform.WebGLPlayer;  
			_useThread = shouldUseSeperateThread;
		}
        
        public void Start()
        {
            _isRunning = true;
            if (_useThread && _workThread == null)
            {
                _workThread = new Thread(() =>
                {
					// Jobs are moved into a local queue under the lock so that they run without
					// holding it. ScheduleBackgroundWork never waits on a running job.
					Queue<Job> items = new Queue<Job>();
                    while (_isRunning)
                    {
                        try
                        {
							// AutoResetEvent merges several Set calls into one wake-up, so every
							// pending job is drained on each wake.
							_workReadyEvent.WaitOne();

							lock (_pendingJobs)
							{
								while (_pendingJobs.Count > 0)
								{
									items.Enqueue(_pendingJobs.Dequeue());
								}
							}

							while (items.Count > 0)
                            {
								var job = items.Dequeue();
                                try
                                {
                                    OnWorkBegin?.Invoke(job.Work, true);
									job.Work.Invoke();
                                    OnWorkEnd?.Invoke(job.Work, true);
								}
                                catch (Exception ex)
                                {
                                    LogError("Exception running background job: " + ex + "\n for job " + job);
                                }

                                // The completion is queued even when the work threw, because the
                                // catch above does not skip it. OnWorkEnd is skipped for a failed
                                // job.
                                if (job.Completion != null)
                                {
                                    ExecuteInMainThread(job.Completion);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogError("Exception running thread loop: " + ex);
                        }

                    }
                }) {IsBackground = true, Name = "TorneVikBackgroundWork"};
                _workThread.Start();
            }
        }

        /// <summary>
        /// Runs the work that the worker thread queued for the main thread, such as job completions.
        /// Called by Unity every frame, and by Drain.
        /// </summary>
        public void Update()
        {
            // The volatile flag is a lock-free fast path. It is cleared inside the lock, so an
            // enqueue that happens after the swap sets it again.
            if (_useThread && _isMainThreadWorkPending)
            {
                var items = new Queue<Action>();
                lock (_pendingMainThreadWork)
                {
                    while(_pendingMainThreadWork.Count > 0)
                    {
                        items.Enqueue(_pendingMainThreadWork.Dequeue());
                    }

                    _isMainThreadWorkPending = false;
                }
                
                ExceptionDispatchInfo failure = null;
                foreach (var job in items)
                {
                    try
                    {
                        OnWorkBegin?.Invoke(job, IsWorkerThread);
                        job.Invoke();
                        OnWorkEnd?.Invoke(job, IsWorkerThread);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("Exception executing work on main thread: " + ex);
                        // The first failure is rethrown once the whole batch has run, because the
                        // later actions were already taken out of the shared queue.
                        if (failure == null)
                        {
                            failure = ExceptionDispatchInfo.Capture(ex);
                        }
                    }
                }
                failure?.Throw();
            }
        }

		/// <summary>
		/// You should never call this on OSX/Android/iOS, and have added special handling for it.
		/// </summary>
		private void Drain(Action onDrained = null)
		{ 
			// Polls about every 33 ms for up to 120,000 ms (2 minutes). The TickCount subtraction
			// stays correct across wraparound because int arithmetic is unchecked by default.
			var startTick = Environment.TickCount;
			// HasWorkRemaining counts only jobs the worker has not picked up yet, so a job that is
			// still running does not keep this loop going.
			while (HasWorkRemaining || _isMainThreadWorkPending)
		    {
				if (Environment.TickCount - startTick >= 120000)
				{
					throw new TimeoutException("Timeout while waiting for background work to finish - something never completed!");
				}
				Update(); 
				Thread.Sleep(33);
		    }
			onDrained?.Invoke();
		}

		/// <summary>
		/// With the thread, onComplete runs later on the main thread. Without it, both run before
		/// return, and an exception from work skips onComplete.
		/// </summary>
		public void ScheduleBackgroundWork(Action work, Action onComplete = null)
        {
		   if(_useThread)
		    {
			    var job = new Job(work, onComplete);

			    lock(_pendingJobs)
			    {
				    _pendingJobs.Enqueue(job);
			    }
			    _workReadyEvent.Set();
		    }
		    else
		    {
			    // Not using a thread means execute directly, then complete, and return
			    work();
				onComplete?.Invoke();
		    }
        }

        public bool HasWorkRemaining
        {
            get
            {
                var pendingCount = 0;
                lock (_pendingJobs)
                {
                    pendingCount = _pendingJobs.Count;
                }
                return pendingCount > 0;
            }
        }

        public bool IsWorkerThread { get { return _useThread && Thread.CurrentThread == _workThread; } }

		/// <summary>
		/// ExecuteInMainThread runs the work directly unless called from the worker thread, in which case it is queued
		/// for the main thread - used to abstract away the need for a MonoBehaviour instance to expose the Unity API.
		/// </summary>
		public void ExecuteInMainThread(Action work)
        {
			if(_useThread)
			{
				if (IsWorkerThread)
				{
					lock (_pendingMainThreadWork)
					{
						_pendingMainThreadWork.Enqueue(work);
						_isMainThreadWorkPending = true;
					}
				}
				else
				{
					// Runs inline on whichever thread called, which need not be the main thread.
					work.Invoke();
				}
			}
			else
			{ 
				work.Invoke();
			}
        }

        private void OnApplicationPause(bool isPaused)
        {
            // Unpause is passed on only after a pause was seen while the Pusher service existed.
            if (CommonServiceFactory.ServiceExists<PusherService>())
            {
                if (isPaused)
                {
                    PusherService.Instance.HandleApplicationPaused();
                    _wasApplicationPaused = true;
                }
                else if (_wasApplicationPaused)
                {
                    PusherService.Instance.HandleApplicationUnpaused();
                }
            }
        }

        // Needed because Logging from background threads is _really_ expensive. Call this to perform a log data as normal _unless_
        // it's being accessed by a background thread, in which case it will run on the main thread and mark that as slow in the
        // log message. Never log on background threads in release - this means Debug.Log.
        private void Log(LogType logType, string msg)
        {
            if (IsWorkerThread)
            {
                if (msg != null)
                {
                    msg += " - NOTE: logging from background workers is expensive and shouldn't be done in production builds";
                }
                if (logType == LogType.Assert || logType == LogType.Error)
                {
                    // msg is captured, so the appended note is logged on the main thread in a
                    // later Update.
                    ExecuteInMainThread(() => Debug.LogError(msg));
                }
                else if (logType == LogType.Warning)
                {
                    ExecuteInMainThread(() => Debug.LogWarning(msg));
                }
                else
                {
                    ExecuteInMainThread(() => Debug.Log(msg));
                }
            }
            else
            {
                if (logType == LogType.Assert || logType == LogType.Error)
                {
                    Debug.LogError(msg);
                }
                else if (logType == LogType.Warning)
                {
                    Debug.LogWarning(msg);
                }
                else
                {
                    Debug.Log(msg);
                }
            }
        }

        public void Log(string msg)
        {
            Log(LogType.Log, msg);
        }

	    public void LogError(string msg)
	    {
		    Log(LogType.Error, msg);
	    }

		public void LogWarning(string msg)
	    {
		    Log(LogType.Warning, msg);
	    }

	    public void ShutDown(Action onComplete = null)
	    {
		    if (_isRunning)
		    {
			    _isRunning = false;
			    // After waking, the thread finishes the jobs already queued before it sees
			    // _isRunning is false. Join gives it up to 5 seconds.
			    _workReadyEvent.Set();  // This will allow the thread to complete if it's currently blocking on the wait
			    _workThread?.Join(5000);
			    // 0.016666668 s is about one frame at 60 fps.
			    UnityEngine.Object.Destroy(this, 0.016666668f);
		    }
		    // This runs whether or not the worker was running.
		    onComplete?.Invoke();
		}

		/// <summary>
		/// Pairs a job with its optional main-thread completion.
		/// </summary>
		private class Job
	    {
		    public Action Work { get; }

			public Action Completion { get; }

			public Job(Action work, Action completion)
		    {
			    Work = work;
			    Completion = completion;
		    }
	    }
    }
}
