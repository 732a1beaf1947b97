namespace Pantheon.TorneVikIntegration
{
	using TorneVik.Client.Services;
	using TorneVik.Common;
	using UnityEngine;

	/// <summary>
	/// The device as the Unity player reports it, for the TorneVik services: platform and store,
	/// the app's version, the operating system and model, and the game and bundle it runs.
	/// </summary>
	public class UnityDeviceInfo : DeviceInfo
	{
		public UnityDeviceInfo(int gamesEnum, string bundle, BuildType buildType)
		{
			Game = gamesEnum;
			Bundle = bundle;
			BuildType = buildType;
			Version = Application.version;
			OS = SystemInfo.operatingSystem;
			Device = SystemInfo.deviceModel;
			Locale = Application.systemLanguage.ToString();

			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					Platform = Platform.Android;
					PlatformStore = PlatformStore.GoogleCheckout;
					break;
				case RuntimePlatform.IPhonePlayer:
					Platform = Platform.iOS;
					PlatformStore = PlatformStore.AppleAppStore;
					break;
				case RuntimePlatform.LinuxPlayer:
					Platform = Platform.Linux;
					PlatformStore = PlatformStore.Unknown;
					break;
				default:
					Platform = Platform.Other;
					PlatformStore = PlatformStore.Unknown;
					break;
			}
		}
	}
}
