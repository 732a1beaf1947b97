/*
 * Serializable data for one guild chat row: the sender's icon, the message and the sender's member
 * record, read by GuildMessageItemComponent.SetData.
 */
using EvtaTix;
using EvtaTix.TransactionServer;
using UnityEngine;

[System.Serializable]
public class GuildMessageItemDescription
{
	[SerializeField]
	public Sprite Icon;

	[SerializeField]
	public GuildMessage GuildMessage;

	[SerializeField]
	public GuildMember Creator;
}
