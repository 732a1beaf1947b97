/*
 * Sequence step that, while active, places the named prefabs on the game canvas and announces
 * blocked input, then stops once a scene event reports a loaded level. Disable undoes Enable: it
 * destroys the spawned objects, removes the listener and announces that input is unblocked.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class Block3DMapInputForLevelLoad : SequenceItem
{
	[SerializeField]
	string[] _accessoryPrefabs;

    List<GameObject> _accessoryGameObjects = new List<GameObject>();

	protected override void Enable()
	{
		int count = _accessoryPrefabs.Length;
		for (int i = 0; i < count; ++i)
		{
			GameObject prefab = SingletonGameObject<UIManager>.Instance.GetPrefab(_accessoryPrefabs[i]);
			GameObject gameObject = null;
			try
			{
				// A failed instantiation is rethrown as a plain Exception naming the prefab, which
				// ends Enable before the listener is added and before the block event is raised.
				gameObject = (GameObject)Instantiate(prefab);
			}
			catch
			{
				string error = "Unable to Instantiate the prefab: " + prefab.ToString();
				throw new Exception(error);
			}
			if (gameObject != null)
			{
				// Passing false keeps the prefab's local layout relative to the canvas instead of
				// keeping its world position.
				gameObject.transform.SetParent(Canvas.transform, false);
				_accessoryGameObjects.Add(gameObject);
			}
		}

		Events.Instance.AddListener<SceneEvent>(HandleSceneEvent);
		Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });
	}

	protected override void Disable()
	{
		foreach( GameObject accessory in _accessoryGameObjects.ToArray() )
		{
			Destroy( accessory );
		}
		_accessoryGameObjects.Clear();

		Events.Instance.RemoveListener<SceneEvent>(HandleSceneEvent);
		Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
	}

	private void HandleSceneEvent(SceneEvent msg)
	{
		if (msg.Event == SceneEvent.EventType.LEVEL_WAS_LOADED)
		{
			StopSequenceItem();
		}
	}
}
