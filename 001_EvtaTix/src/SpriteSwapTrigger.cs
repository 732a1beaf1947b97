/*
 * Trigger that flips TargetSprite between SpriteA and SpriteB each time activation succeeds,
 * including when a collider enters it.
 */
using UnityEngine;

public class SpriteSwapTrigger : Trigger
{
	public enum SwapState
	{
        A,
        B
	}

    private SwapState _swapState = SwapState.A;
    public SpriteRenderer TargetSprite;
    public Sprite SpriteA;
    public Sprite SpriteB;

    public override bool ActivateTrigger()
    {
        // Starting in A, the first success shows SpriteB; with TriggerOnce, later calls fail, so
        // the sprite never swaps back.
        if(base.ActivateTrigger())
        {
            if(_swapState == SwapState.A)
            {
                TargetSprite.sprite = SpriteB;
                _swapState = SwapState.B;
            }
            else
            {
                TargetSprite.sprite = SpriteA;
                _swapState = SwapState.A;
            }

            return true;
        }

        return false;
    }

    void OnTriggerEnter(Collider other)
    {
        ActivateTrigger();
    }
}
