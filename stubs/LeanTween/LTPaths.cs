// Stand-in for LeanTween's paths (global namespace): LTBezierPath (cubic Bezier curves given four points
// each, in the order start, end control, start control, end) and LTSpline (a Catmull-Rom spline whose first
// and last points only steer). point(ratio) walks the path by arc length, 0 at the start and 1 at the end.
using System.Collections.Generic;
using UnityEngine;

public class LTBezierPath
{
    private const int SamplesPerCurve = 30;
    private readonly ArcLengthTable _table;

    public LTBezierPath(Vector3[] pts)
    {
        var samples = new List<Vector3>();
        for (int i = 0; i + 3 < pts.Length; i += 4)
        {
            Vector3 a = pts[i], startControl = pts[i + 2], endControl = pts[i + 1], d = pts[i + 3];
            for (int s = i == 0 ? 0 : 1; s <= SamplesPerCurve; s++)
            {
                float t = (float)s / SamplesPerCurve;
                float u = 1f - t;
                samples.Add(u * u * u * a + 3f * u * u * t * startControl + 3f * u * t * t * endControl + t * t * t * d);
            }
        }
        _table = new ArcLengthTable(samples);
    }

    public Vector3 point(float ratio)
    {
        return _table.Point(ratio);
    }
}

public class LTSpline
{
    private const int SamplesPerSegment = 30;
    private readonly ArcLengthTable _table;

    public LTSpline(Vector3[] pts)
    {
        var samples = new List<Vector3>();
        for (int i = 1; i + 2 < pts.Length; i++)
        {
            Vector3 p0 = pts[i - 1], p1 = pts[i], p2 = pts[i + 1], p3 = pts[i + 2];
            for (int s = i == 1 ? 0 : 1; s <= SamplesPerSegment; s++)
            {
                float t = (float)s / SamplesPerSegment;
                samples.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
            }
        }
        _table = new ArcLengthTable(samples);
    }

    public Vector3 point(float ratio)
    {
        return _table.Point(ratio);
    }
}

/// <summary>Points sampled along a curve with their running distance, looked up by a 0..1 share of the length.</summary>
internal class ArcLengthTable
{
    private readonly List<Vector3> _points;
    private readonly float[] _distances;

    public ArcLengthTable(List<Vector3> points)
    {
        _points = points;
        _distances = new float[points.Count];
        for (int i = 1; i < points.Count; i++)
        {
            _distances[i] = _distances[i - 1] + Vector3.Distance(points[i - 1], points[i]);
        }
    }

    public Vector3 Point(float ratio)
    {
        if (_points.Count == 1)
        {
            return _points[0];
        }
        float target = Mathf.Clamp01(ratio) * _distances[_distances.Length - 1];
        int i = 1;
        while (i < _distances.Length - 1 && _distances[i] < target)
        {
            i++;
        }
        float span = _distances[i] - _distances[i - 1];
        float f = span > 0f ? (target - _distances[i - 1]) / span : 0f;
        return Vector3.Lerp(_points[i - 1], _points[i], f);
    }
}
