/*
 * Ends at once when the map reports no buildable built; otherwise runs the base Enable.
 */
using UnityEngine;

public class WaitForBuildable : Block3DMapInputTimer {
    
    protected override void Enable() {
        if (!SingletonGameObject<MapController>.Instance.BuildableBuilt) {
            StopSequenceItem();
            return;
        }
        base.Enable();
    }
    
}
