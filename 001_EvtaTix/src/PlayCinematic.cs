/// <summary>
/// Instantiates the cinematic prefab, initializes and starts it, then finishes the item without
/// waiting for the cinematic to end.
/// </summary>
public class PlayCinematic : SequenceItem {

    #region Exposed Inspector Variables
    [UnityEngine.SerializeField] private CinematicData _cinematicPrefab;
    #endregion

    #region Private Variables
    private CinematicData _cinematicInstance;
    #endregion

    #region Private Methods
    protected override void Enable() {
        try {
            _cinematicInstance = UnityEngine.Object.Instantiate(_cinematicPrefab).GetComponent<CinematicData>();
        }
        catch {
			// Any failure in instantiation or the component lookup is replaced by an exception
			// whose message names the prefab.
			string msg = "Unable to Instantiate the sequence with prefab enum: " + _cinematicPrefab.name;
			throw new System.Exception(msg);
		}

        _cinematicInstance.Init();
        _cinematicInstance.StartSequence();

        StopSequenceItem();
    }

    protected override void Disable() { }
    #endregion
}
