/*
 * Lets the user leave a cinematic by raising a skip event, loading the map of the highest unlocked
 * region and hiding its own object. An application restart event also hides the object.
 */
using UnityEngine;
using Holoville.HOTween.Core;
using EvtaVik.Platform.Core;

public class SkipCinematic : MonoBehaviour
{
	private void Awake()
	{
		Events.Instance.AddListener<ApplicationRestartEvent>(OnApplicationRestartEvent);
	}
	
	private void OnDestroy()
	{
		Events.Instance.RemoveListener<ApplicationRestartEvent>(OnApplicationRestartEvent);
	}
	
	private void OnApplicationRestartEvent(ApplicationRestartEvent msg)
	{
		gameObject.SetActive(false);
	}
	
	public void RestartApplication()
	{
		// The skip event goes out before the scene load is requested.
		Events.Instance.Raise(new SkippingCinematic());
		SingletonGameObject<GameSceneManager>.Instance.LoadMapSceneIfAvailable(SingletonGameObject<GameManager>.Instance.RegionDataManager.GetHighestUnlockedRegionId());
		gameObject.SetActive(false);
	}
}
