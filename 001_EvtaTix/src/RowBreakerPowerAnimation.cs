/*
 * Highlights a row breaker's affected slots one at a time from left to right, pausing 0.08 seconds
 * after each highlighted piece.
 */
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

public class RowBreakerPowerAnimation : CharacterPowerAnimation
{
	protected override IEnumerator HighlightTargets(List<Slot> affectedSlots)
	{
		float delay = 0.08f;

		// Bubble sort on world x, done in place, so the caller's list is reordered too.
		for (int j = 0; j < affectedSlots.Count - 1; j++)
		{
			for (int i = 0; i < affectedSlots.Count - 1; i++)
			{
				if (affectedSlots[i].transform.position.x > affectedSlots[i+1].transform.position.x)
				{
					Slot temp = affectedSlots[i + 1];
					affectedSlots[i + 1] = affectedSlots[i];
					affectedSlots[i] = temp;
				}
			}
		}

		for (int i = 0; i < affectedSlots.Count; i++)
		{
			// The pause happens only when a piece was actually highlighted.
			if (HighlightPieceInSlot(affectedSlots[i]))
				yield return new WaitForSeconds(delay);
		}
	}
}
