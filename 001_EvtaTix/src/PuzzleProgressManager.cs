/*
 * Keeps the latest puzzle progress record and answers queries about it; UpdatePuzzleProgress
 * stores the record and raises a data-updated event. Only IsInit and GetCurrentLocationIndex
 * handle the unset state; the other getters read the record directly.
 */
using System.Collections.Generic;
using Pantheon.Common.Modules.Puzzles.Game;
using EvtaTix.Match.Core;

public class PuzzleProgressManager
{
	PuzzleProgressDto _puzzleProgress;

	public PuzzleProgressManager()
	{
	}

	public bool HasCompletedAllPuzzles
	{
		// All puzzles count as completed once the progress record is no longer accessible.
		get { return !_puzzleProgress.IsAccessible; }
	}

	public void UpdatePuzzleProgress(PuzzleProgressDto progress)
	{
		_puzzleProgress = progress;
		Events.Instance.Raise(new PuzzleProgressDataUpdatedEvent());
	}

	public int GetCurrentLocationIndex()
	{
		return _puzzleProgress == null ? 0 : _puzzleProgress.LocationId;
	}

	public int GetCurrentPuzzleIndex()
	{
		return _puzzleProgress.LocationPuzzle;
	}
	
	public int GetExtraMovesUsed()
	{
		return _puzzleProgress.ExtraMovesUsed;
	}

	public List<string> GetPreLevelBoosters()
	{
		return _puzzleProgress.PreloadBoosters;
	}

	public bool IsPuzzleActive()
	{
		// Active only when the record is both accessible and flagged active.
		return _puzzleProgress.IsAccessible && _puzzleProgress.Active;
	}

	public bool IsInit()
	{
		return _puzzleProgress != null;
	}
}
