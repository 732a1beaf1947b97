/*
 * Highlights every board piece whose color matches the first target's color, scanning row by row
 * and waiting 0.08 s after each highlight. The affectedSlots argument is not read, and _targets
 * must hold at least one element.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using EvtaTix.Match.Core;

public class ColorBreakerPowerAnimation : CharacterPowerAnimation
{
	protected override IEnumerator HighlightTargets(List<Slot> affectedSlots)
	{
		float delay = 0.08F;
		Board board = SingletonGameObject<BoardManager>.Instance.CurrentBoard;
		for (int i = 0; i < board.RowCount; i++)
		{
			for (int j = 0; j < board.ColCount; j++)
			{
				BoardBaseObject piece = board.GetPiece(i, j);
				if (piece != null && piece.Info.Color == _targets[0].Info.Color)
				{
					Slot slot = board.GetSlot(i, j);
					GameObject go = Instantiate(_pieceHighlightPrefab, slot.transform.position, Quaternion.identity) as GameObject;
					Destroy(go, _timeToLive);
					yield return new WaitForSeconds(delay);
				}
			}
		}
	}
}
