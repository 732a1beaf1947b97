/*
 * Builds LeanTween Bezier paths from an origin to a destination, with the shape chosen by the
 * serialized path type and offsets taken from the serialized control-point list. GetPath
 * dispatches to one private builder per type. Each builder adds the stored offsets to the
 * endpoints and returns the points in groups of four: start, the point shifted from the
 * destination, the point shifted from the origin, end.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CollectBezierPath {
	public string Name;
	public enum PathType {
		NoScale,
		XCenterOffset,
		YScalePath,
		Loop,
		Bump
	}
	[SerializeField]
	private PathType _type;
	[SerializeField]
	private List<Vector3> _controlPoints;
	public LeanTweenType EaseType;
	public float ExtraTime;
	public float ExtraDelay;
	public RuntimeAnimatorController AnimatorController;

	public Vector3 TargetScale = Vector3.one;

	public LTBezierPath GetPath(Vector3 origin, Vector3 destination) {
		switch (_type) {
		case PathType.YScalePath:
			return YScalePath (origin, destination);
		case PathType.Loop:
			return Loop (origin, destination);
		case PathType.Bump:
			return Bump (origin, destination);
		case PathType.XCenterOffset:
			return XCenterOffsetPath (origin, destination);
		default:
			return NoScalePath (origin, destination);
		}
	}
	private LTBezierPath XCenterOffsetPath(Vector3 origin, Vector3 destination) {
		// Subtracting origin.x makes p2.x equal _controlPoints[0].x, so p2 is placed at an
		// absolute x. For example, origin (3,1,0) and point (1,2,0) give p2 = (1,3,0).
		Vector3 pCenterShift = _controlPoints [0] - new Vector3 (origin.x, 0, 0);
		Vector3 p3yShift = _controlPoints [1];

		Vector3 p2 = origin + pCenterShift;
		Vector3 p3 = destination + p3yShift;
		
		return new LTBezierPath(new Vector3[]{
			origin,
			p3,
			p2,
			destination});
	}
	private LTBezierPath YScalePath(Vector3 origin, Vector3 destination) {
		// Example: origin.y 0 and destination.y 5 give 0.5, halving the y offsets. A destination
		// below the origin flips their sign.
		float scaleFactor = (destination.y - origin.y) / 10f;

		Vector3 p1Shift = new Vector3 (_controlPoints [0].x, _controlPoints [0].y * scaleFactor, 0);
		Vector3 p2Shift = new Vector3 (_controlPoints [1].x, _controlPoints [1].y * scaleFactor, 0);

		Vector3 p1 = origin + p1Shift;
		Vector3 p2 = destination + p2Shift;
		return new LTBezierPath(new Vector3[]{
			origin,
			p2,
			p1,
			destination});
	}
	private LTBezierPath NoScalePath(Vector3 origin, Vector3 destination) {
		var p1Shift = _controlPoints [0];
		Vector3 p2Shift = _controlPoints [1];

		Vector3 p1 = origin + p1Shift;
		Vector3 p2 = destination + p2Shift;
		return new LTBezierPath (new Vector3[]{
			origin,
			p2,
			p1,
			destination
		});
 	}
	private LTBezierPath Loop(Vector3 origin, Vector3 destination) {
		float loopSize = _controlPoints [0].y;
		float directionSign = 1;

		var p1 = origin + new Vector3 (_controlPoints [0].x, loopSize * 3, 0);
		var p2 = origin + new Vector3 (_controlPoints [0].x, loopSize, 0);

		// A loop that would rise past the destination is mirrored downward, and directionSign
		// reverses the horizontal offsets below.
		if (p1.y > destination.y) {
			p1 = origin + new Vector3 (_controlPoints [0].x, -loopSize * 3, 0);
			p2 = origin + new Vector3 (_controlPoints [0].x, -loopSize, 0);
			directionSign = -1;
		} 
		// If the loop would cross x = ±5, the x offset is mirrored about the origin.
		if (p1.x - loopSize < -5 || p1.x + loopSize > 5) {
			p1.x = p2.x = origin.x - _controlPoints [0].x;
		}

		var p3 = origin;
		var p4 = p1 + new Vector3 (2 * loopSize * directionSign, 0, 0);
		var p5 = p1 + new Vector3 (-2 * loopSize * directionSign, 0, 0);
		var p6 = p2 + new Vector3 (-2 * loopSize * directionSign, 0, 0);
		var p7 = p2 + new Vector3 (2 * loopSize * directionSign, 0, 0);
		var p8 = destination;
		// Three curves (origin to p1, p1 to p2, p2 to destination), with each repeated point
		// joining two curves.
		return new LTBezierPath (new Vector3[]{
						origin,
						p4,
						p3,
						p1,
						p1,
						p6,
						p5,
						p2,
						p2,
						p8,
						p7,
						destination
	});
	}
	private LTBezierPath Bump(Vector3 origin, Vector3 destination) {
		// c1, c2 - first control points
		// v1, v2 - center control points of path
		// c3, c4 - end control points

		var v1 = new Vector3 (Mathf.Max(origin.x, destination.x) + _controlPoints[0].x, (origin.y + destination.y) / 2, 0);
		var c1 = origin + _controlPoints[1];
		var c2 = v1 + _controlPoints[2];
		var c3 = v1 + _controlPoints[3];
		var c4 = destination + _controlPoints[4];
		return new LTBezierPath (new Vector3[] {origin, c2, c1, v1, v1, c4, c3, destination});
	}
}
