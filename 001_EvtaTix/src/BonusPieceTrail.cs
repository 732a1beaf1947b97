using EvtaTix.Match.Core;
using UnityEngine;

/// <summary>
/// The trail a row or column bonus sends across the board: it flies one way at the bonus trail
/// speed, the length of the visible board, and goes back to its pool.
/// </summary>
public class BonusPieceTrail : MonoBehaviour
{
    private Vector3 _direction;
    private float _timeLeft;

    public BoardPieceColor Color { get; private set; }

    public void Init(Side side, BoardPieceColor color)
    {
        Color = color;
        _direction = new Vector3(GravityUtils.OffsetCol(side), GravityUtils.OffsetRow(side));
        _timeLeft = Constants.Constants.VisibleBoardRowCount / Constants.Constants.BonusTrailMoveSpeed;
    }

    private void Update()
    {
        if (_timeLeft <= 0)
        {
            return;
        }

        transform.position += _direction * Constants.Constants.BonusTrailMoveSpeed * Time.deltaTime;
        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0)
        {
            SingletonGameObject<PoolingManager>.Instance.ReturnObjectToPool(gameObject);
        }
    }
}
