/// <summary>
/// Event payloads for a character moving between map markers, most carrying the marker id involved.
/// </summary>
public class CharacterToBeginMoveByTime : GameEvent
{
    public int finishedMapMarkerId;
}

public class CharacterAtEndMoveControlPoint : GameEvent
{
    public int mapMarkerId;
}

public class CharacterAtEndMoveByTime : GameEvent
{
    public int mapMarkerId;
}

public class NewCharacterOnSplineController : GameEvent
{
}
