// The main game is ready for game mode, everything has been loaded and setup
public class StartupCompleteEvent : GameEvent { }
