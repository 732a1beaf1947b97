/*
 * Selects the Unity callback an update runs in: Update, LateUpdate or FixedUpdate.
 */
namespace FluffyUnderware.Curvy
{
    public enum CurvyUpdateMethod
    {
        Update,
        LateUpdate,
        FixedUpdate
    }

}
