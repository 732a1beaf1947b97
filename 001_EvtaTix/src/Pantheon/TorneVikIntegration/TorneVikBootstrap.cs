/*
 * Sets up the game's networked services when its object wakes and keeps that object alive across
 * scene loads. Awake sets the log level and fixes the server to the production environment. It
 * loads the protobuf serializer model by reflection, registers shared services, and initializes
 * the services with a factory for device info. It then relaxes network checks and registers the
 * request factory. Start waits for initialization before making a guest user. Connectivity events
 * open an offline popup or close it.
 */
namespace Pantheon.TorneVikIntegration
{
	using System;
	using Pantheon.NetworkSecurity;
	using Newtonsoft.Json;
	using ProtoBuf.Meta;
	using EvtaTix.Utilities;
	using UnityEngine;
	using TorneVik.Client.Purchasing;
	using TorneVik.Client.Services;
	using TorneVik.Common;
	using TorneVik.Services.Networking;

	public class TorneVikBootstrap : MonoBehaviour
	{
		private const string _bundle = "Pantheon";
		private const string _serializersAssemblyName = "Pantheon.Client.Serializers";
		private const int _gamesEnum = 264;

		/// <summary>
		/// A static constructor runs before the class is first used, so the logger factory is in
		/// place before Awake logs anything.
		/// </summary>
		static TorneVikBootstrap()
		{
			LogManager.Instance.Factory = new UnityLoggerFactory();
		}

		[SerializeField]
		private LogLevel _logLevel = LogLevel.Info;
		
		[Serializable]
		public struct Environment
		{
			public bool selected;
			public string name;
			public string url;
		}
		
		/// <summary>
		/// Always overwritten in Awake with the production settings.
		/// </summary>
		private Environment _environment;
		private OfflineNoticePopupController _offlineNoticePopup;

		private void Awake()
		{
			DomainEvents.RegisterDomainEventHandler<ConnectivityChangedEvent>(HandleConnectivityChanged);
			DontDestroyOnLoad(gameObject);
			
			LogManager.Instance.LogLevel = _logLevel;

			BuildType buildType = BuildType.Production;

			_environment = new Environment() { selected = true, name = "production", url = EvtaTix.Constants.ServerSettings.Url("https://api.prod.service.example", string.Empty) };

			// Assembly and type name are the same string; Unwrap yields the model instance, which
			// is then cast to TypeModel.
			TypeModel serializerModel = (TypeModel)Activator.CreateInstance(_serializersAssemblyName, _serializersAssemblyName).Unwrap();

			if (serializerModel == null)
			{
				DebugLog.LogError("Failed to load Pantheon.Client.Local.Serializers.dll - you should generate it with the Tools menu and rebuild - if this is a device build, then ensure it is being included in the build(e.g.check link.xml)");
			}

			CommonServiceFactory.Register<BackgroundWork>(GetComponent<BackgroundWork>());
		

			TorneVikServices.IsPusherEnabled = true;
			
			TorneVikServicesConfiguration configuration = new TorneVikServicesConfiguration
			{
				IsPusherEnabled = TorneVikServices.IsPusherEnabled,
				ServerUrl = _environment.url,
				ProtobufSerializer = serializerModel,
				CoroutineRunner = this,
				NetworkTimeoutSeconds = 10,
				InitialUser = null,
				IsBuffsServiceEnabled = true,
			};
		
			CommonServiceFactory.Register<IRandom>(new UnityRandomImpl());

		
			// The services get a delegate rather than a built DeviceInfo, so they build the device
			// info themselves when they call it.
			TorneVikServices.Initialize(
				() => BuildDeviceInfo(_gamesEnum, _bundle, buildType),
				configuration);
			
			// Set after Initialize: response signatures are not checked, and going offline is not
			// treated as an error.
			NetworkService.MaxSizeToCheckSignature = 0;
			NetworkService.OfflineIsError = false;
			NetworkService.DisableResponseSignatures = true;
			var backgroundWork= GetComponent<BackgroundWork>();
			CommonServiceFactory.Register<BackgroundWork>(backgroundWork);
			var networkRequestFactory = new PantheonNetworkRequestFactory();
			CommonServiceFactory.Register<PantheonNetworkRequestFactory>(networkRequestFactory);
		}

		/// <summary>
		/// A device whose services hold no user yet (none kept from an earlier run) starts as a new
		/// guest, as the parts that wait on UserService.IsLoggedIn need one.
		/// </summary>
		private System.Collections.IEnumerator Start()
		{
			yield return new WaitUntil(() => TorneVikServices.IsInitialized);
			if (!UserService.Instance.IsLoggedIn)
			{
				// The callback's error is null on success; only a failure is logged.
				UserService.Instance.Create(error =>
				{
					if (error != null)
					{
						DebugLog.LogError("Could not create the services' guest user: " + error);
					}
				});
			}
		}

		private DeviceInfo BuildDeviceInfo(int gamesEnum, string bundle, BuildType buildType)
		{
			UnityDeviceInfo deviceInfo = new UnityDeviceInfo(gamesEnum, bundle, buildType);

			return deviceInfo;
		}

		/// <summary>
		/// Offline opens the popup and keeps a reference to it. Online closes that popup and clears
		/// the reference, so a later online event does nothing.
		/// </summary>
		private void HandleConnectivityChanged(ConnectivityChangedEvent e)
		{
			UIManager uiMgr = SingletonGameObject<UIManager>.Instance;
			if (e.IsOnline)
			{
				if (_offlineNoticePopup != null)
				{
					uiMgr.ClosePopup(_offlineNoticePopup);
					_offlineNoticePopup = null;
				}
			}
			else
			{
				_offlineNoticePopup = uiMgr.OpenPopup<OfflineNoticePopupController>(null, UIManager.ScrimOption.CreateAndAddToScrim, true);
				_offlineNoticePopup.Init();
			}
		}
	}
}
