// Stand-in for Curvy's controllers (FluffyUnderware.Curvy.Controllers): CurvyController and SplineController.
// Each frame the controller moves Position (a distance along the spline in world units) by Speed (negative
// speed moves backwards), keeps it on the spline as Clamping says, calls OnControlPointReached for every
// control point passed and places its transform there, facing along the spline.
using System;
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class CurvyController : MonoBehaviour
    {
        [SerializeField]
        protected CurvySpline m_Spline;

        /// <summary>
        /// How Position stays on the spline: a FluffyUnderware.Curvy.CurvyClamping value (Clamp 0, Loop 1,
        /// PingPong 2). That enum is declared in the game's part, which this assembly cannot see.
        /// </summary>
        public Enum Clamping;

        /// <summary>When set, the rotation faces the spline's forward direction even while moving backwards.</summary>
        public bool IgnoreDirection;

        /// <summary>The position the controller takes when it is enabled.</summary>
        public float InitialPosition;

        /// <summary>Travel in world units per second; the sign gives the direction.</summary>
        public float Speed;

        public CurvySplineMoveEvent OnControlPointReached = new CurvySplineMoveEvent();

        private float _position;

        public virtual CurvySpline Spline
        {
            get { return m_Spline; }
            set { m_Spline = value; }
        }

        /// <summary>The distance along the spline in world units.</summary>
        public float Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>The position as a TF (0..1) on the spline.</summary>
        public float RelativePosition
        {
            get { return m_Spline != null ? m_Spline.DistanceToTF(_position) : 0f; }
            set { _position = m_Spline != null ? m_Spline.TFToDistance(value) : 0f; }
        }

        protected virtual void OnEnable()
        {
            _position = InitialPosition;
        }

        protected virtual void Update()
        {
            if (m_Spline == null)
            {
                return;
            }

            if (Speed != 0f)
            {
                Advance(Speed * Time.deltaTime);
            }

            float length = m_Spline.Length;
            transform.position = m_Spline.InterpolateByDistance(Mathf.Clamp(_position, 0f, length));
            Vector3 tangent = m_Spline.GetTangentByDistance(Mathf.Clamp(_position, 0f, length));
            if (Speed < 0f && !IgnoreDirection)
            {
                tangent = -tangent;
            }
            if (tangent != Vector3.zero)
            {
                transform.rotation = GetRotation(tangent, Vector3.up);
            }
        }

        protected virtual Quaternion GetRotation(Vector3 tangent, Vector3 up, bool damp = true)
        {
            return Quaternion.LookRotation(tangent, up);
        }

        private void Advance(float step)
        {
            float length = m_Spline.Length;
            float from = _position;
            float to = _position + step;
            int clamping = Clamping == null ? 0 : Convert.ToInt32(Clamping);

            if (to > length || to < 0f)
            {
                float end = to > length ? length : 0f;
                float overshoot = Mathf.Abs(to - end);
                ReachControlPoints(from, end);
                if (clamping == 1 && length > 0f)
                {
                    float start = end == length ? 0f : length;
                    to = start + (end == length ? overshoot : -overshoot) % length;
                    ReachControlPoints(start, to);
                }
                else if (clamping == 2)
                {
                    Speed = -Speed;
                    to = end == length ? length - Mathf.Min(overshoot, length) : Mathf.Min(overshoot, length);
                    ReachControlPoints(end, to);
                }
                else
                {
                    to = end;
                }
                _position = to;
                return;
            }

            _position = to;
            ReachControlPoints(from, to);
        }

        /// <summary>Raises OnControlPointReached for each control point in (from, to], in the order of travel.</summary>
        private void ReachControlPoints(float from, float to)
        {
            if (from == to)
            {
                return;
            }
            CurvySpline spline = m_Spline;
            var reached = spline.ControlPoints.FindAll(cp =>
            {
                float d = cp.Distance;
                return to > from ? d > from && d <= to : d < from && d >= to;
            });
            if (to < from)
            {
                reached.Reverse();
            }
            foreach (CurvySplineSegment cp in reached)
            {
                OnControlPointReached.Invoke(new CurvySplineMoveEventArgs(spline, cp));
            }
        }
    }

    public class SplineController : CurvyController
    {
    }
}
