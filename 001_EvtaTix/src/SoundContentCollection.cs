/*
 * When content is added, collects the keys of sound entries whose data, looked up through the
 * sound content manager, has an id, a loaded clip and the "randAmbient" tag. It hands that list,
 * possibly empty, to the global randomized ambient player. Unloading defers to the base
 * collection.
 */
using EvtaTix.Match.Core;

public class SoundContentCollection : ContentCollection<SoundItemEntry>
{
	public override void OnContentAdded()
	{
		var ambientSfxIdToPassToAudioManager = new System.Collections.Generic.List<string>();
		
		foreach (SoundItemEntry dataEntry in ContentItems)
		{
			// The entry is looked up again by key through the manager, and that result decides
			// inclusion, not the collection's own copy.
			SoundItemEntry dataForItem = SingletonGameObject<GameManager>.Instance.SoundContentManager.GetItem(dataEntry.ContentKey);
			if (dataForItem != null && !string.IsNullOrEmpty(dataForItem.ItemID) && dataForItem.Audio.audioClip != null)
			{
				// Entries without tags are skipped before Contains is called on the tag list.
				if (dataForItem.Audio.tags == null || dataForItem.Audio.tags.Count == 0) continue;
				if (dataForItem.Audio.tags.Contains("randAmbient") )
				{
					ambientSfxIdToPassToAudioManager.Add(dataEntry.ContentKey);
				}
			}
		}

		SingletonGameObject<AudioManager>.Instance.GlobalRandomizedAmbientAudio.PassNewIds(ambientSfxIdToPassToAudioManager);
	}

	public override void UnloadContent()
	{
		foreach (SoundItemEntry dataEntry in ContentItems)
		{
			if (dataEntry == null || dataEntry.Audio.audioClip == null)
			{
				continue;
			}
		}

		base.UnloadContent();
	}
}
