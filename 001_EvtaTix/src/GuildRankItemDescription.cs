/*
 * Serializable data for one guild leaderboard row. Size and Score are preformatted strings, and
 * Rank selects the badge in GuildRankItemComponent.
 */
using EvtaTix;
using UnityEngine;

[System.Serializable]
public class GuildRankItemDescription
{
	[SerializeField]
	public int Rank;

	[SerializeField]
	public Sprite Icon;

	[SerializeField]
	public Sprite ScoreIcon;

	[SerializeField]
	public string Name;

	[SerializeField]
	public string Size;

	[SerializeField]
	public string Score;

	[SerializeField]
	public string GuildID;
}
