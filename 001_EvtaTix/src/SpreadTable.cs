/*
 * Draws a set of ids in two steps: first a spread value from one weighted table, then that spread
 * is passed to the id table in NoDuplicates mode. A default-constructed struct has no tables.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Puzzle;
using EvtaTix.ServerModels;

using Range = EvtaTix.ServerModels.Range;

public struct SpreadTable
{
	private WeightedTable<int> _spreads;
	private WeightedTable<string> _ids;

	public SpreadTable(SpreadTableData data)
	{
		_spreads = new WeightedTable<int>(data.Spreads);
		_ids = new WeightedTable<string>(data.IDs);
	}

	public List<string> Get()
	{
		// The spread is drawn anew on each call, before any id is picked.
		int spread = _spreads.Get();
		var ids = new List<string>();
		_ids.Get(spread, WeightedTable<string>.SelectionMode.NoDuplicates, ids);
		return ids;
	}
}
