using System;
using System.Collections;
using EvtaTix;

namespace EvtaTix.Utilities
{
    public static class Coroutines
    {
        /// <summary>
        /// This IEnumerator can be used to wait on a delay. When the delay completes, the callback is
        /// invoked.
        /// </summary>
        /// <param name="delay">Time in seconds before the callback is invoked.</param>
        /// <param name="callback">Method to invoke when the delay completes.</param>
        public static IEnumerator Delay(float delay, Action callback = null)
        {
            // Realtime wait ignores Time.timeScale; the callback is skipped if the coroutine is
            // stopped first.
            yield return new UnityEngine.WaitForSecondsRealtime(delay);

            if (callback != null)
            {
                callback();
            }
        }
    }
}
