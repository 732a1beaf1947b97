/*
 * Turns two deserialized spread tables, one for characters and one for items, into a level-up
 * reward. Init must run after JSON population and before CalculateRewards, which draws one id list
 * from each table.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Puzzle;
using EvtaTix.ServerModels;

using Range = EvtaTix.ServerModels.Range;

public class LevelUpRewardTable
{
	public struct Rewards
	{
		public IEnumerable<string> CharacterIds;
		public IEnumerable<string> ItemIds;
	}

	[JsonProperty]
	private SpreadTableData Characters;

	[JsonProperty]
	private SpreadTableData Items;

	private SpreadTable _characters;
	private SpreadTable _items;

	public void Init()
	{
		_characters = new SpreadTable(Characters);
		_items = new SpreadTable(Items);
	}

	public Rewards CalculateRewards()
	{
		List<string> characters = _characters.Get();
		List<string> items = _items.Get();

		return new Rewards
		       {
			       CharacterIds = characters,
			       ItemIds = items
		       };
	}
}
