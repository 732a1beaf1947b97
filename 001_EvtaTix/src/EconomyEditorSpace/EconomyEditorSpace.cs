using UnityEngine;
using System.Collections.Generic;

namespace EconomyEditorSpace {
	/// <summary>
	/// This describes in the form of a class the BundleDescriptor<EditorBundleDescriptor> JSON associative
	/// array construct so that the class can be passed into modification functions of the Economy Editor
	/// </summary>
	public class BundleDescriptor {
		public Dictionary<string, int> cost;
		public Dictionary<string, int> reward;
		public Dictionary<string, string> rewardMap;
		public List<RewardTable> rewardTable;
		public Dictionary<string, int> otherReward;
	}
	
	/// <summary>
	/// This Editor data is what gets saved for the Editor area only. So ITEM_TAGS for example only appear in the
	/// EditorEconomyData.Json so that the core economy data, the main one that connects to the database is left alone
	/// if passed in, or only updated if specifically pushed.
	/// </summary>
	public class EconomyData {
		public Dictionary<string, List<string>> itemTags;
		public Dictionary<string, int> exchangeRates;

		public Dictionary<string, BundleDescriptor> inGameBundles;
		public Dictionary<string, BundleDescriptor> buildableBundles;

		public Dictionary<string, BundleDescriptor> levelRewardBundles;
		public Dictionary<string, BundleDescriptor> loginBonusBundles;
		public Dictionary<string, BundleDescriptor> questRewardBundles;
		public Dictionary<string, BundleDescriptor> guildRewardBundles;

		public Dictionary<string, BundleDescriptor> iapBundles;

		public Dictionary<string, BundleDescriptor> dailySpinBundles;
	}

}
