using System.Collections.Generic;

/// <summary>
/// UI actions waiting for their turn (popups to open, deep links to follow). ExecuteCommand runs
/// the most urgent one: the lowest priority number first, then in the order they were added. On the
/// map, which runs the queue (MapController), the next command also runs when the last open popup
/// closes; elsewhere (the board) the commands wait for the map.
/// </summary>
public class CommandQueue
{
    public static class CommandPriority
    {
        public const int OPEN_POPUP = 2;
    }

    public abstract class Command
    {
        protected Command(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }

        public abstract void Execute();
    }

    private readonly List<Command> _commands = new List<Command>();

    public CommandQueue()
    {
        Events.Instance.AddListener<PopupEvent>(OnPopupEvent);
    }

    public int QueuedCommandsCount
    {
        get { return _commands.Count; }
    }

    public void AddCommand(Command command, bool executeNow = false)
    {
        int index = _commands.FindIndex(c => c.Priority > command.Priority);
        _commands.Insert(index < 0 ? _commands.Count : index, command);

        if (executeNow)
        {
            ExecuteCommand();
        }
    }

    public void ExecuteCommand()
    {
        if (_commands.Count == 0)
        {
            return;
        }

        Command command = _commands[0];
        _commands.RemoveAt(0);
        command.Execute();
    }

    public void RemoveListeners()
    {
        Events.Instance.RemoveListener<PopupEvent>(OnPopupEvent);
    }

    private void OnPopupEvent(PopupEvent msg)
    {
        if (msg.Type == PopupEvent.EventType.ClosePopup && SingletonGameObject<UIManager>.Instance.PopupCount == 0
            && SingletonGameObject<MapController>.Exists)
        {
            ExecuteCommand();
        }
    }
}
