/*
 * Serializable data for one guild reward row. State picks the display: Incomplete shows a bar of
 * Progress over Total, Claimable shows a claim button, and Checkmark shows a checkmark.
 */
using EvtaTix;
using UnityEngine;

[System.Serializable]
public class GuildRewardItemDescription
{
	public enum RewardState
	{
		Incomplete,
		Claimable,
		Checkmark
	}

	[SerializeField]
	public string Description;

	[SerializeField]
	public Sprite Icon;

	[SerializeField]
	public int Progress;

	[SerializeField]
	public int Total;

	[SerializeField]
	public string GuildID;

	[SerializeField]
	public string QuestID;	

	[SerializeField]
	public RewardState State;
}
