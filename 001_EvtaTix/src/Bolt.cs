using UnityEngine;

/// <summary>
/// A pooled lightning bolt ("LightningBolt") of the match-5/6 arcs: PointToPointSystem lays it from
/// one board piece to the next; its art spans one unit along its x axis.
/// </summary>
public class Bolt : MonoBehaviour
{
    public void Strike(Vector3 from, Vector3 to)
    {
        Vector3 span = to - from;
        transform.position = from;
        transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(span.y, span.x) * Mathf.Rad2Deg);
        transform.localScale = new Vector3(span.magnitude, 1f, 1f);
    }
}
