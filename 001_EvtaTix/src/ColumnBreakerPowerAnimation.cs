/*
 * Sorts the affected slots in place by world y, highest first, using a bubble sort, then
 * highlights occupied slots top to bottom with 0.08 s between them. For example, slots at y 1, 3
 * and 2 become 3, 2, 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using EvtaTix.Match.Core;

public class ColumnBreakerPowerAnimation : CharacterPowerAnimation
{
	protected override IEnumerator HighlightTargets(List<Slot> affectedSlots)
	{
		float delay = 0.08F;
		for (int j = 0; j < affectedSlots.Count - 1; j++)
		{
			for (int i = 0; i < affectedSlots.Count - 1; i++)
			{
				if (affectedSlots[i].transform.position.y < affectedSlots[i + 1].transform.position.y)
				{
					Slot temp = affectedSlots[i + 1];
					affectedSlots[i + 1] = affectedSlots[i];
					affectedSlots[i] = temp;
				}
			}
		}
		for (int i = 0; i < affectedSlots.Count; i++)
		{
			if (HighlightPieceInSlot(affectedSlots[i]))
			{
				yield return new WaitForSeconds(delay);
			}
		}
	}
}
