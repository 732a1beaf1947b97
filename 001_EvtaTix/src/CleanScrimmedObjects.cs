/// <summary>
/// Removes every scrim object through the scrim controller when that singleton exists, then
/// finishes the item at once.
/// </summary>
public class CleanScrimmedObjects : SequenceItem {

    #region Private Methods
    protected override void Enable() { 
        // Cleans all scrimmed objects
        if (SingletonGameObject<ScrimController>.Exists) {
            SingletonGameObject<ScrimController>.Instance.RemoveAllScrimObjects();    
        }

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
