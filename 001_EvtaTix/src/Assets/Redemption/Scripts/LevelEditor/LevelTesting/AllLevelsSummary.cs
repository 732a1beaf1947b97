/*
 * Stores a level folder path at construction and immediately runs GenerateLevelSummaries from the
 * constructor, so summary work happens as soon as an instance exists.
 */
using System.Collections.Generic;
using EvtaTix.Match.Core;
using UnityEngine;

namespace Assets.Redemption.Scripts.LevelEditor.LevelTesting
{
	public class AllLevelsSummary
	{
		private string _levelsPath;

		Dictionary < string, LevelProfile > newLevels ;

		public AllLevelsSummary(string levelFolderPath)
		{
			_levelsPath = levelFolderPath;
			GenerateLevelSummaries();
		}

		private void GenerateLevelSummaries()
		{
		}
	}
}
