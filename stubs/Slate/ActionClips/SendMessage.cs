// Stand-in for Slate's SendMessage<T> clip (Slate.ActionClips): on entering, it sends its message with its
// value to the cutscene's objects (the director's actor), whose components handle it by method name.
using UnityEngine;

namespace Slate.ActionClips
{
    public class SendMessage<T> : DirectorActionClip
    {
        public string message;
        public T value;

        protected override void OnEnter()
        {
            if (!string.IsNullOrEmpty(message))
            {
                root.gameObject.BroadcastMessage(message, value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
