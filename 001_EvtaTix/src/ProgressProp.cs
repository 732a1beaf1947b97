/*
 * Shows or hides a prop once the highest completed level marker id lies in the inclusive range
 * markerMin to markerMax, or once the sequenceDependency FTUE step is done; hideBeforeMarker
 * decides which side of that condition is visible.
 */
using System;
using UnityEngine;

public class ProgressProp : MonoBehaviour
{
	public int markerMin;
	public int markerMax;
	public bool hideBeforeMarker;
	public String sequenceDependency;
	
	void Start () 
	{
		// Sets the before-condition visibility first; Start keeps running after its own object is
		// deactivated, so the later SetActive can flip it. With range 3 to 5, highest marker 4 and
		// hideBeforeMarker true, the prop ends active.
		gameObject.SetActive(!hideBeforeMarker);
		LevelMarkerData highestCompletedLevel = PlayerPersistenceManager.Instance.CurrentRegion.GetHighestCompletedLevel();
		bool forceAppear = false;

		if (!String.IsNullOrEmpty(sequenceDependency) &&
			PlayerPersistenceManager.Instance.HasCompletedFTUEStep(sequenceDependency))
		{
			forceAppear = true;
		}
		
		if (forceAppear ||
				(highestCompletedLevel != null &&
					highestCompletedLevel.MarkerId >= markerMin &&
					highestCompletedLevel.MarkerId <= markerMax ))
		{
			gameObject.SetActive(hideBeforeMarker);
		}
	}

	/// <summary>
	/// Shows or hides the prop again for the highest completed marker id (ProgressPropManager),
	/// by the same rule as at Start.
	/// </summary>
	public void Refresh(int highestCompletedMarkerId)
	{
		bool forceAppear = !String.IsNullOrEmpty(sequenceDependency) &&
			PlayerPersistenceManager.Instance.HasCompletedFTUEStep(sequenceDependency);
		bool inRange = highestCompletedMarkerId >= markerMin && highestCompletedMarkerId <= markerMax;
		gameObject.SetActive(forceAppear || inRange ? hideBeforeMarker : !hideBeforeMarker);
	}
}
