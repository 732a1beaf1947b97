using UnityEngine;

/// <summary>
/// This class is to be attached to any state in an animator controller that needs
/// to channel a different animation based on region
/// </summary>
/// <remarks>
/// We can set an int for the region currently being occupied, syncing with
/// RegionData.DataId, and then each region can have the same substates with
/// differing animations, with the transitions to substates having the conditions
/// based on this region int
/// </remarks>
public class TriggerStateByRegion : StateMachineBehaviour
{
	/// <summary>
	/// On each state entry, this sets "region" to the DataId of the current region. "progress" is
	/// updated only when a level has been completed, so otherwise it keeps its previous value.
	/// </summary>
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		RegionData currentRegionData = SingletonGameObject<PlayerPersistenceManager>.Instance.CurrentRegion;
		animator.SetInteger ("region", currentRegionData.DataId);

		if (currentRegionData.GetHighestCompletedLevel () != null) {
			animator.SetInteger("progress", currentRegionData.GetHighestCompletedLevel ().MarkerId);
		}
	}
}
