using System.Collections;
using UnityEngine;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// The visible end of a portal; the slots it sits on carry the tunnel. It is open while it
    /// plays its opening, and a piece that meets it open goes through without the animation.
    /// </summary>
    public class Portal : MonoBehaviour
    {
        public Transform CachedTransform { get { return transform; } }

        public GameObject PortalRenderer { get { return gameObject; } }

        public bool IsOpened { get; private set; }

        public void Open()
        {
            IsOpened = true;
            Animation animation = GetComponent<Animation>();
            float duration = 0f;
            if (animation != null && animation.clip != null)
            {
                animation.Play();
                duration = animation.clip.length;
            }
            StartCoroutine(CloseAfter(duration));
        }

        public void Emit()
        {
            ParticleSystem particles = GetComponentInChildren<ParticleSystem>();
            if (particles != null)
            {
                particles.Play();
            }
        }

        private IEnumerator CloseAfter(float duration)
        {
            yield return new WaitForSeconds(duration);
            IsOpened = false;
        }
    }
}
