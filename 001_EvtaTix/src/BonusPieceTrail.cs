using EvtaTix.Constants;
using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// The trail a line or cross bonus piece sends out (VFXManager.InitTrailWithDirection): it flies
/// from the piece toward one side across the visible board at the speed the board's clearing is
/// timed by (distance / (2 * BonusTrailMoveSpeed)), then goes back to the pool. Of its children,
/// the one named for the piece's colour shows.
/// </summary>
public class BonusPieceTrail : MonoBehaviour
{
    public void Init(Side side, BoardPieceColor color)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(child.name == color.ToString());
        }

        float distance = Constants.VisibleBoardRowCount;
        float duration = distance / (2 * Constants.BonusTrailMoveSpeed);
        LeanTween.move(gameObject, transform.position + Direction(side) * distance, duration)
            .setOnComplete(() => SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(gameObject));
    }

    private static Vector3 Direction(Side side)
    {
        switch (side)
        {
            case Side.Top: return Vector3.up;
            case Side.Bottom: return Vector3.down;
            case Side.Right: return Vector3.right;
            case Side.Left: return Vector3.left;
            case Side.TopRight: return new Vector3(1f, 1f, 0f);
            case Side.TopLeft: return new Vector3(-1f, 1f, 0f);
            case Side.BottomRight: return new Vector3(1f, -1f, 0f);
            case Side.BottomLeft: return new Vector3(-1f, -1f, 0f);
            default: return Vector3.zero;
        }
    }
}
