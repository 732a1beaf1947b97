/*
 * Holds the client's platform, build, locale, network and device identifiers and turns them into
 * the query string sent with requests. Initialize attaches an app-data id taken from the disk
 * cache and only then publishes the object as Instance. FormFactor and Fidelity are computed from
 * the Unity screen on every read. ToQueryString gathers all values, adds network and
 * platform-specific keys, then lets a subclass adjust the map through DecorateQueryString before
 * joining it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public class DeviceInfo
	{
		private string _version;

		public static DeviceInfo Instance { get; protected set; }
		public Platform Platform { get; protected set; }
		public PlatformStore PlatformStore { get; protected set; }
		public PlatformStore? PlatformStoreOverrideForDownloadableContent { get; set; }

		public string Version
		{
			get { return _version; }
			// Setting Version also rebuilds ClientVersion, so the two stay in step.
			set
			{
				_version = value;
				ClientVersion = new ClientVersion(value);
			}
		}
		public string Bundle { get; protected set; }
		public string OS { get; protected set; }
		public string Device { get; protected set; }
		public string Locale { get; set; }
		public string TitanToken { get; internal set; }
		public bool PushEnabled { get; protected internal set; }
		public int Game { get; protected set; }
		public BuildType BuildType { get; protected set; }
		public int UtcOffsetInMinutes { get; protected set; }

		private string AppDataId { get; set; }
		public string AdId { get; set; }
		public string VenId { get; protected set; }
		public string MacAddress { get; protected set; }
		public string AndroidId { get; protected set; }
		public string IMEI { get; protected set; }

		public ClientVersion ClientVersion { get; private set; }

		public DeviceInfo()
		{
			// UTC minus local time, truncated to whole minutes: a device at UTC+2 gives -120 and
			// one at UTC-5 gives 300.
			UtcOffsetInMinutes = (int)(DateTime.UtcNow - DateTime.Now).TotalMinutes;
		}

		internal static void Initialize(DeviceInfo deviceInfo)
		{
			deviceInfo.AppDataId = DiskBasedCache.GetOrCreate<AppDataId>(CacheKey.AppDataId, () => new AppDataId()).Id;
			Instance = deviceInfo;
		}

		public override string ToString()
		{
			return ToQueryString();
		}

		public virtual FormFactor FormFactor
		{
			get
			{
				// Inside the editor the screen size is ignored and Tablet is always reported.
				if (Application.isEditor)
					return FormFactor.Tablet;
				// Width in pixels: 800 gives Smartphone, 960 gives Phablet, and 1024 or
				// more gives Tablet.
				if (Screen.width < 900)
					return FormFactor.Smartphone;
				if (Screen.width < 1024)
					return FormFactor.Phablet;
				return FormFactor.Tablet;
			}
		}

		public virtual FidelityType Fidelity
		{
			get
			{
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
				{
					// Only mobile devices are split by density: 240 dpi gives SDContent, 326 gives
					// HDContent.
					if (Screen.dpi < 250)
						return FidelityType.SDContent;
					return FidelityType.HDContent;
				}

				// Desktop and browser versions should use hi-res assets
				return FidelityType.HDContent;
			}
		}

		public void DebugSetAppDataId(string debugAppDataId)
		{
			AppDataId = debugAppDataId;
		}

		/// <summary>
		/// Hook run last by ToQueryString; a subclass may add keys or overwrite any default, the
		/// network and identifier keys included.
		/// </summary>
		protected virtual void DecorateQueryString(Dictionary<string, string> queryParameters){}

		public virtual string ToQueryString()
		{
			var queryParameters = new Dictionary<string, string>
			{
				{"c_platform", Platform.ToString().ToLower()},
				{"c_version", Version},
				{"c_bundle", Bundle},
				{"c_os", OS},
				{"c_device", Device},
				{"c_locale", Locale},
				{"c_push_enabled", PushEnabled.ToString()},
				{"c_titan_token", TitanToken},
				{"Game", Game.ToString()},
				{"c_utc_offset", UtcOffsetInMinutes.ToString()},
				{"c_app_data_id", AppDataId},
				{"c_form_factor", FormFactor.ToString()},
				{"c_fidelity", Fidelity.ToString()}
			};

			// AlwaysOnline reports Wifi whatever Unity's reachability says; otherwise LAN maps to
			// Wifi, carrier data to WWAN and anything else to Offline.
			if (NetworkService.AlwaysOnline)
			{
				queryParameters["c_network"] = "Wifi";
			}
			else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				queryParameters["c_network"] = "Wifi";
			}
			else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				queryParameters["c_network"] = "WWAN";
			}
			else
			{
				queryParameters["c_network"] = "Offline";
			}

			// Build type and store go out as their numeric enum values, not their names.
			queryParameters["c_build"] = ((int)BuildType).ToString();
			queryParameters["c_store"] = ((int)PlatformStore).ToString();

			// iOS sends advertising and vendor ids; every other platform sends MAC, advertising
			// id, Android id and IMEI, with AdId under c_google_ad_id.
			if (Platform == Platform.iOS)
			{
				queryParameters["c_adid"] = AdId;
				queryParameters["c_venid"] = VenId;
			}
			else
			{
				queryParameters["c_mac"] = MacAddress;
				queryParameters["c_google_ad_id"] = AdId;
				queryParameters["c_android_id"] = AndroidId;
				queryParameters["c_imei"] = IMEI;
			}

			DecorateQueryString(queryParameters);

			// Pairs are joined as key=value with &; a null value leaves nothing after the equals
			// sign.
			return string.Join("&", queryParameters.Select(x => x.Key + "=" + x.Value).ToArray());
		}
	}
}
