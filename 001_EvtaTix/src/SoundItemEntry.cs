/*
 * Serializable sound entry whose content key is its ItemID.
 */
using EvtaTix.Match.Core;

[System.Serializable]
public class SoundItemEntry : ContentEntry
{
	public string ItemID;
	public AudioManager.AudioClipInfo Audio;

	public override string ContentKey
	{
		get { return ItemID; }
	}
}
