/*
 * Sequence step that places the named prefabs on the game canvas and blocks input through both a
 * sequence event and the UIManager. After _timer seconds it disables the scrim and stops. Disable
 * removes the spawned objects and lifts both blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class Block3DMapInputTimer : SequenceItem
{
	[SerializeField]
	string[] _accessoryPrefabs;

	[SerializeField]
	float _timer = 2f;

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
				gameObject = (GameObject)Instantiate(prefab);
			}
			catch
			{
				string error = "Unable to Instantiate the prefab: " + prefab.ToString();
				throw new Exception(error);
			}
			if (gameObject != null)
			{
			gameObject.transform.SetParent(Canvas.transform, false);
				_accessoryGameObjects.Add(gameObject);
			}
		}
		Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_BLOCK_INPUT });

		SingletonGameObject<UIManager>.Instance.BlockAllInput(UIManager.BlockInputType.Default);

		// A _timer of zero or less starts no coroutine, so the step then stays active until
		// something else stops it.
		if (_timer > 0)
		{
			StartCoroutine(WaitTime(_timer));
		}
	}

	protected override void Disable()
	{
		foreach( GameObject accessory in _accessoryGameObjects.ToArray() )
		{
			Destroy( accessory );
		}
		_accessoryGameObjects.Clear();

		Events.Instance.Raise(new SequenceEvent { Event = SequenceEvent.EventType.SEQUENCE_ITEM_UNBLOCK_INPUT });
		SingletonGameObject<UIManager>.Instance.UnBlockAllInput(UIManager.BlockInputType.Default);
	}

	IEnumerator WaitTime(float seconds)
	{
		// The coroutine runs on this component, so Unity stops it if the step is destroyed before
		// the wait ends.
		yield return new WaitForSeconds(seconds);

		SingletonGameObject<ScrimController>.Instance.DisableScrim(false);
		StopSequenceItem();
	}
}
