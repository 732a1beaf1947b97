/*
 * A top-of-screen dialog request. By default it shows for 3 seconds, is 400 wide, has raycast
 * blocking disabled and destroys itself.
 */
using System;

public class TopScreenDialogEvent: GameEvent 
{
    public String LocalizedTerm;

    public float DialogDuration = 3.0f;
    public float MaxWidth = 400f;
    public bool DisableRaycastBlocking = true;
    public bool AutoDestroy = true;
    public Action CloseDialogCallback;
}
