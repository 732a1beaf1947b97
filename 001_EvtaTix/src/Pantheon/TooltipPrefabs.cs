/*
 * Maps tooltip types to tooltip prefabs in an asset. FindTooltip returns the Tooltip of the first
 * entry whose type matches, so with duplicate types the earliest entry is used.
 */
using System;
using UnityEngine;

namespace Pantheon
{
	[CreateAssetMenu(menuName = "Pantheon/Tooltip Prefabs")]
	public sealed class TooltipPrefabs : ScriptableObject
	{
		[Serializable]
		private class TooltipData
		{
			public ToolTipType Type;
			public Tooltip Tooltip;
		}

		[SerializeField] private TooltipData[] _tooltips;

		public Tooltip FindTooltip(ToolTipType type)
		{
			TooltipData data = Array.Find(_tooltips, x => (x.Type == type));
			return data.Tooltip;
		}
	}
}
