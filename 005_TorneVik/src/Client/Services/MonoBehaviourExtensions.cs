using System.Collections;
using UnityEngine;

namespace TorneVik.Client.Services
{
    ///<summary>Extension methods for Unity's MonoBehaviour class</summary>
    public static class MonoBehaviourExtensions
    {
        /// <summary>
        /// Starts or executes the coroutine after ensuring that behavior isn't null (which can happen in the editor).
        /// If the routine contains any WaitForSeconds, WWW, or other yield-able objects, then the remainder of the function is skipped.
        /// </summary>
        /// <param name="behavior">Instance that this is an extension method of.</param>
        /// <param name="routine">Routine that will either be started or run.</param>
        /// <returns>If behavior is null, null is always returned. If behavior is not null, returns the coroutine.</returns>
        public static Coroutine StartOrRunCoroutine(this MonoBehaviour behavior, IEnumerator routine)
        {
            // Unity's overloaded == also treats a destroyed component as null, not just a missing
            // reference.
            if (behavior == null)
            {
                // Runs the routine synchronously on the calling thread; plain values and null
                // yields are stepped over.
                while (routine.MoveNext())
                {
                    if (routine.Current != null)
                    {
                        var type = routine.Current.GetType();
                        // A real wait cannot be honoured without a behaviour, so the rest of the
                        // routine is abandoned.
                        if (type.IsSubclassOf(typeof(YieldInstruction))
                            || type.IsSubclassOf(typeof(CustomYieldInstruction)))
                        {
                            return null;
                        }
                    }
                }
                return null;
            }
            return behavior.StartCoroutine(routine);
        }
    }
}
