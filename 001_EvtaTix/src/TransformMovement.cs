/*
 * After MoveTo, moves this object toward the destination at a constant speed in units per second.
 * It fires OnMovementCompleted once it comes within 0.01 units.
 */
using UnityEngine;

public class TransformMovement : MonoBehaviour
{
	public event System.Action OnMovementCompleted;

	private Vector3 _dest;
	private float _speed;


	public void MoveTo(Vector3 dest, float speed)
	{
		_dest = dest;
		_speed = speed;
	}


	private void Update()
	{
		if(_speed > 0)
		{
			transform.position = Vector3.MoveTowards(transform.position, _dest, _speed * Time.deltaTime);

			if(Vector3.Distance(transform.position, _dest) < 0.01f)
			{
				if (OnMovementCompleted != null)
					OnMovementCompleted();

				// A negative speed marks the mover as idle, so the event fires once per MoveTo. A
				// speed of zero never moves the object.
				_speed = -1f;
			}
		}
	}
}
