/*
 * Each frame, turns this object in place to look at a point _heightOffset above the target.
 */
using UnityEngine;

public class StationaryFollowCamera : MonoBehaviour
{
	[SerializeField]
	private Transform _target;

	[SerializeField]
	private float _heightOffset;

	private void Update()
	{
		Vector3 worldPosition = _target.position;
		worldPosition.y += _heightOffset;
		transform.LookAt(worldPosition);
	}
}
