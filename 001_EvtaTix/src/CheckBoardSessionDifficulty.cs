/*
 * Gate step: if the current board session's difficulty is above the inspector maximum, it asks for
 * its own sequence to terminate; otherwise it stops at once and the sequence continues.
 */
using EvtaTix.Match.Core;
using EvtaTix.Utilities;
using UnityEngine;

public class CheckBoardSessionDifficulty : SequenceItem
{
	[SerializeField]
	private int _maxDifficultyLevel;

	protected override void Enable()
	{
		int currentBoardDifficulty = SingletonGameObject<BoardManager>.Instance.CurrentSession.Difficulty;
		// A difficulty equal to the maximum passes, so a maximum of 3 and a difficulty of 3
		// continue.
		if( currentBoardDifficulty > _maxDifficultyLevel )
		{
			Events.Instance.Raise( new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_TERMINATE, SequenceIdentifier = SequenceId } );
		}
		else
		{
			StopSequenceItem();
		}
	}

	protected override void Disable()
	{
	}
}
