using UnityEngine;
using TorneVik.Client.Services;
using TorneVik.Common;

namespace TorneVik.Services.Networking
{
	/// <summary>
	/// The device as the Unity player reports it: platform and its store, app version, operating
	/// system, device model and language, for the game and bundle the caller names.
	/// </summary>
	public class UnityDeviceInfo : DeviceInfo
	{
		public UnityDeviceInfo(int game, string bundle, BuildType buildType)
		{
			Game = game;
			Bundle = bundle;
			BuildType = buildType;
			Version = Application.version;
			OS = SystemInfo.operatingSystem;
			Device = SystemInfo.deviceModel;
			Locale = Application.systemLanguage.ToString();
			switch (Application.platform)
			{
				case RuntimePlatform.IPhonePlayer:
					Platform = Platform.iOS;
					PlatformStore = PlatformStore.AppleAppStore;
					break;
				case RuntimePlatform.Android:
					Platform = Platform.Android;
					PlatformStore = PlatformStore.GoogleCheckout;
					break;
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					Platform = Platform.Windows;
					break;
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor:
					Platform = Platform.Mac;
					break;
				case RuntimePlatform.LinuxPlayer:
				case RuntimePlatform.LinuxEditor:
					Platform = Platform.Linux;
					break;
				default:
					Platform = Platform.Other;
					break;
			}
		}
	}
}
