using UnityEngine;

/// <summary>
/// The board's input settings: the board is played with one finger.
/// </summary>
public class ControlManager
{
    private static readonly ControlManager _instance = new ControlManager();

    public static ControlManager Instance
    {
        get { return _instance; }
    }

    public void Init()
    {
        Input.multiTouchEnabled = false;
    }
}
