// Stand-in for the UIWidgets Progressbar (UIWidgets): Value out of Max, shown as the FullBar image's fill,
// and Animate, which steps Value toward a target one unit every Speed seconds on the frame loop.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
    public class Progressbar : MonoBehaviour
    {
        public Image FullBar;

        /// <summary>Seconds between two steps of Animate.</summary>
        public float Speed = 0.1f;

        [SerializeField]
        private int _max = 100;

        [SerializeField]
        private int _value;

        private Coroutine _animation;

        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>The shown value; it is held at Max.</summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Mathf.Min(value, Max);
                Refresh();
            }
        }

        public void Refresh()
        {
            if (FullBar != null)
            {
                FullBar.fillAmount = Max > 0 ? (float)Value / Max : 0f;
            }
        }

        /// <summary>
        /// Steps Value to targetValue (Max when not given) after the delay; onFull is called when Value
        /// reaches Max on the way.
        /// </summary>
        public void Animate(int? targetValue = null, float delay = 0f, Action onFull = null)
        {
            if (_animation != null)
            {
                StopCoroutine(_animation);
            }
            _animation = StartCoroutine(Animation(Mathf.Min(targetValue ?? Max, Max), delay, onFull));
        }

        private IEnumerator Animation(int target, float delay, Action onFull)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }
            while (Value != target)
            {
                Value += Value < target ? 1 : -1;
                if (Value == Max && onFull != null)
                {
                    onFull();
                }
                if (Value != target)
                {
                    yield return new WaitForSeconds(Speed);
                }
            }
            _animation = null;
        }
    }
}
