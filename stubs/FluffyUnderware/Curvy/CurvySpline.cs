// Stand-in for Curvy's spline (FluffyUnderware.Curvy): CurvySpline, its control points (CurvySplineSegment,
// the child objects of the spline in child order) and ICurvyMetadata. The curve is a Catmull-Rom spline
// through the control points' world positions, open at both ends. TF runs 0..1 with one equal share per
// segment; distances are arc lengths from the first control point. The curve is sampled again whenever a
// control point has moved.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public interface ICurvyMetadata
    {
    }

    public class CurvySpline : MonoBehaviour
    {
        /// <summary>
        /// Each segment is always cut into 20 straight pieces, so lengths, distances and TF lookups
        /// are piecewise linear (three control points give 2 × 20 + 1 = 41 samples); Curvy lets
        /// each spline set how finely it is cached.
        /// </summary>
        private const int SamplesPerSegment = 20;

        private readonly List<CurvySplineSegment> _controlPoints = new List<CurvySplineSegment>();
        private readonly List<Vector3> _sampledFrom = new List<Vector3>();
        private Vector3[] _points = new Vector3[0];
        private float[] _distances = new float[0];

        public int ControlPointCount
        {
            get
            {
                Refresh();
                return _controlPoints.Count;
            }
        }

        public float Length
        {
            get
            {
                Refresh();
                return _distances.Length == 0 ? 0f : _distances[_distances.Length - 1];
            }
        }

        private int SegmentCount { get { return Mathf.Max(_controlPoints.Count - 1, 0); } }

        public float TFToDistance(float tf)
        {
            Refresh();
            if (_points.Length < 2)
            {
                return 0f;
            }
            float sample = Mathf.Clamp01(tf) * (_points.Length - 1);
            int i = Mathf.Min((int)sample, _points.Length - 2);
            return Mathf.Lerp(_distances[i], _distances[i + 1], sample - i);
        }

        public float DistanceToTF(float distance)
        {
            Refresh();
            if (_points.Length < 2 || Length <= 0f)
            {
                return 0f;
            }
            float f;
            int i = FindSample(distance, out f);
            return (i + f) / (_points.Length - 1);
        }

        /// <summary>The world position at a distance along the spline.</summary>
        internal Vector3 InterpolateByDistance(float distance)
        {
            // Curvy's InterpolateByDistance and GetTangentByDistance are public; here both are
            // internal, so only code in this assembly, such as the controller, calls them.
            Refresh();
            if (_points.Length == 0)
            {
                return transform.position;
            }
            if (_points.Length == 1)
            {
                return _points[0];
            }
            float f;
            int i = FindSample(distance, out f);
            return Vector3.Lerp(_points[i], _points[i + 1], f);
        }

        /// <summary>The direction of travel at a distance along the spline.</summary>
        internal Vector3 GetTangentByDistance(float distance)
        {
            Refresh();
            if (_points.Length < 2)
            {
                return Vector3.forward;
            }
            float f;
            int i = FindSample(distance, out f);
            return (_points[i + 1] - _points[i]).normalized;
        }

        internal List<CurvySplineSegment> ControlPoints
        {
            get
            {
                Refresh();
                return _controlPoints;
            }
        }

        internal float ControlPointTF(CurvySplineSegment controlPoint)
        {
            Refresh();
            int index = _controlPoints.IndexOf(controlPoint);
            return SegmentCount == 0 || index < 0 ? 0f : (float)index / SegmentCount;
        }

        internal float ControlPointDistance(CurvySplineSegment controlPoint)
        {
            Refresh();
            int index = _controlPoints.IndexOf(controlPoint);
            return index < 0 || _distances.Length == 0 ? 0f : _distances[index * SamplesPerSegment];
        }

        private int FindSample(float distance, out float f)
        {
            distance = Mathf.Clamp(distance, 0f, _distances[_distances.Length - 1]);
            int i = 0;
            while (i < _distances.Length - 2 && _distances[i + 1] < distance)
            {
                i++;
            }
            float span = _distances[i + 1] - _distances[i];
            f = span > 0f ? (distance - _distances[i]) / span : 0f;
            return i;
        }

        /// <summary>Finds the control points and samples the curve again when any of them was added or moved.</summary>
        private void Refresh()
        {
            var found = new List<CurvySplineSegment>();
            foreach (Transform child in transform)
            {
                CurvySplineSegment cp = child.GetComponent<CurvySplineSegment>();
                if (cp != null)
                {
                    found.Add(cp);
                }
            }

            bool changed = found.Count != _controlPoints.Count;
            for (int i = 0; !changed && i < found.Count; i++)
            {
                changed = found[i] != _controlPoints[i] || found[i].transform.position != _sampledFrom[i];
            }
            if (!changed)
            {
                return;
            }

            _controlPoints.Clear();
            _controlPoints.AddRange(found);
            _sampledFrom.Clear();
            foreach (CurvySplineSegment cp in found)
            {
                _sampledFrom.Add(cp.transform.position);
            }

            int segments = SegmentCount;
            _points = new Vector3[segments == 0 ? found.Count : segments * SamplesPerSegment + 1];
            _distances = new float[_points.Length];
            if (segments == 0)
            {
                if (found.Count == 1)
                {
                    _points[0] = _sampledFrom[0];
                }
                return;
            }
            for (int s = 0; s < segments; s++)
            {
                Vector3 p0 = _sampledFrom[Mathf.Max(s - 1, 0)];
                Vector3 p1 = _sampledFrom[s];
                Vector3 p2 = _sampledFrom[s + 1];
                Vector3 p3 = _sampledFrom[Mathf.Min(s + 2, found.Count - 1)];
                for (int k = s == 0 ? 0 : 1; k <= SamplesPerSegment; k++)
                {
                    float t = (float)k / SamplesPerSegment;
                    _points[s * SamplesPerSegment + k] = 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
                }
            }
            for (int i = 1; i < _points.Length; i++)
            {
                _distances[i] = _distances[i - 1] + Vector3.Distance(_points[i - 1], _points[i]);
            }
        }
    }

    public class CurvySplineSegment : MonoBehaviour
    {
        public CurvySpline Spline
        {
            get { return transform.parent != null ? transform.parent.GetComponent<CurvySpline>() : null; }
        }

        public int ControlPointIndex
        {
            get { return Spline != null ? Spline.ControlPoints.IndexOf(this) : -1; }
        }

        /// <summary>This control point's distance from the start of the spline.</summary>
        public float Distance
        {
            get { return Spline != null ? Spline.ControlPointDistance(this) : 0f; }
        }

        /// <summary>This control point's TF on the spline.</summary>
        public float TF
        {
            get { return Spline != null ? Spline.ControlPointTF(this) : 0f; }
        }
    }

    public class CurvySplineMoveEventArgs : System.EventArgs
    {
        public CurvySplineMoveEventArgs(CurvySpline spline, CurvySplineSegment controlPoint)
        {
            Spline = spline;
            ControlPoint = controlPoint;
        }

        public CurvySpline Spline { get; private set; }
        public CurvySplineSegment ControlPoint { get; private set; }
    }

    [System.Serializable]
    public class CurvySplineMoveEvent : UnityEngine.Events.UnityEvent<CurvySplineMoveEventArgs>
    {
    }
}
