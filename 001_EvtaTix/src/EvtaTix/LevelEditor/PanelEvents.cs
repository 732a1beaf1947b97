/*
 * Level editor events for board unload, slot change and new board. They carry no data, so each
 * event's type is its whole message.
 */
using Pantheon.Common;
using EvtaTix.Constants;
using EvtaTix.Common;
using EvtaTix.Match.Core;

namespace EvtaTix.LevelEditor
{
	public class LevelEditorBoardUnloadEvent : GameEvent
	{
		public LevelEditorBoardUnloadEvent()
		{
		}
	}

	public class BoardSlotChangedEvent : GameEvent
	{
		public BoardSlotChangedEvent()
		{
		}
	}

	public class NewBoardEvent : GameEvent
	{
		public NewBoardEvent()
		{
		}
	}
}
