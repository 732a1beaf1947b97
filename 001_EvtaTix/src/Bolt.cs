using UnityEngine;

/// <summary>
/// One lightning arc of a colour breaker, drawn from one piece to the next.
/// </summary>
public class Bolt : MonoBehaviour
{
    public Vector3 StartPosition { get; private set; }
    public Vector3 EndPosition { get; private set; }

    public void Arc(Vector3 start, Vector3 end)
    {
        StartPosition = start;
        EndPosition = end;
        transform.position = (start + end) / 2f;
    }
}
