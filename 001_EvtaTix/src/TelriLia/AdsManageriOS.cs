/*
 * Satisfies IAdsManager with members that do nothing: every load, show, layout, targeting and
 * tracking call accepts its arguments and returns without effect, and the queries return fixed
 * answers.
 */
using System.Collections.Generic;
using UnityEngine;
using EvtaTix.Kernel.Logging;

namespace TelriLia {
	public class AdsManageriOS : IAdsManager {
		/// <summary>
		/// The host object is not used.
		/// </summary>
		public AdsManageriOS(GameObject host) {}

		public void Init() {}


		public void SetBannerLayout(int x, int y, int width, int height) {}
		public void ShowBanner() {}
		public void HideBanner() {}


		public void LoadInterstitial() {}
		public void ShowInterstitial() {}

		public void LoadIncentivized(string zoneId) {}
		public void ShowIncentivized(string zoneId) {}

		public void LoadOfferWall() {}
		public void ShowOfferWall() {}

		public void SetUserId(string userId) {}
		public void SetGender(string networkName, string gender) {}
		public void SetBirthday(string networkName, int year, int month, int day) {}
		public void SetAge(string networkName, int age) {}
		public void SetLocationTracking(string networkName, bool trackingEnabled) {}

		public void SetInterstitialKeywords(Dictionary<string, string> keywords) {}

		public void TrackAd(string msg) {}

		/// <summary>
		/// Returns false for every zoneId, including null or empty.
		/// </summary>
		public bool IsIncentivizedAvailable(string zoneId) {
			return false;
		}
		public string GetAdsSDKVersion() {
			// Returns this fixed text rather than a version number.
			return "Not Available";
		}

	}
}
