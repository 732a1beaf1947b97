/*
 * Joins several asynchronous callbacks. Each Add wraps one callback and raises a pending count,
 * and the wrapper that brings the count back to zero also runs the completion action. Every Add
 * call must happen before any wrapper runs, or the completion can fire early; with no Add calls,
 * the completion never fires.
 */
namespace EvtaTix
{
    using System;

    public class ParallelOperationsCallback
    {
        private Action _operationsCompleteCallback;
        private int _callbackCount;

        public ParallelOperationsCallback(Action operationsCompleteCallback)
        {
            _operationsCompleteCallback = operationsCompleteCallback;
        }

        public Action Add(Action callback)
        {
            _callbackCount++;
            return () =>
            {
                callback.Invoke();
                if (--_callbackCount == 0)
                {
                    _operationsCompleteCallback.Invoke();
                }
            };
        }
    }

    public class ParallelOperationsCallback<T>
    {
        private Action _operationsCompleteCallback;
        private int _callbackCount;

        public ParallelOperationsCallback(Action operationsCompleteCallback)
        {
            _operationsCompleteCallback = operationsCompleteCallback;
        }

        public Action<T> Add(Action<T> callback)
        {
            _callbackCount++;
            // Uses the same counting as the non-generic class, with the result passed through to
            // the wrapped callback.
            return (result) =>
            {
                callback.Invoke(result);
                if (--_callbackCount == 0)
                {
                    _operationsCompleteCallback.Invoke();
                }
            };
        }
    }
}
