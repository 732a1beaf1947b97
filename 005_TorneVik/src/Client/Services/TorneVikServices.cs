/*
 * Sets up and tears down the client service layer as a whole. Initialize registers the serializers
 * and optional services in CommonServiceFactory, starts local storage, the user service, device
 * info and NetworkService on the given coroutine runner. IsInitialized turns true only when the
 * user service calls back, then raises TorneVikServicesInitializedEvent. ShutDown marks
 * IsShuttingDown at once, then tears services down after local storage has finished shutting down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Reflection;
using ProtoBuf.Meta;
using UnityEngine;
using TorneVik.Common;
using Random = System.Random;

namespace TorneVik.Client.Services
{
	public static class TorneVikServices
	{
		private static MonoBehaviour _coroutineRunner;
		public static bool ForceUnityPersistentDataPath { get; set; }
		public static bool IsFilePersistenceEnabled { get; set; } = true;
		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// This is used to enable/disable Pusher.
		/// </summary>
		public static bool IsPusherEnabled
		{
			get { return _isPusherEnabled; }
			set { _isPusherEnabled = value; }
		}
		private static bool _isPusherEnabled = true;

		/// <summary>
		/// This can (and probably should) be called about once per scene in Unity.
		/// Calling it again while initialized throws; call "ShutDown" first, for example when there is a new User object.
		/// </summary>
		public static void Initialize(Func<DeviceInfo> getDeviceInfo, TorneVikServicesConfiguration config)
		{
			// Cleared first, before either check below can throw, so a later shutdown can set it
			// again.
			IsShuttingDown = false;

			_coroutineRunner = config.CoroutineRunner;

			// needed for serialization
			if(config.ProtobufSerializer == null)
			{
				// Checked before IsInitialized, so a null serializer throws ArgumentNullException
				// even when already initialized.
				throw new ArgumentNullException("ProtobufSerializer");
			}

			if (IsInitialized)
			{
				throw new InvalidOperationException("Initialize should only be called once");
			}

			// Setup service dependencies
			var pbSerializer = new ProtobufSerializer(config.ProtobufSerializer);
			// Registered under its own type and as ISerializer; NetworkService.Send resolves
			// ISerializer for the request MIME type.
			CommonServiceFactory.Register(pbSerializer);
			CommonServiceFactory.Register<ISerializer>(pbSerializer);
			CommonServiceFactory.Register<IJsonSerializer>(new MiniJsonSerializer());

			// Driven by the static IsPusherEnabled flag.
			if (_isPusherEnabled)
				CommonServiceFactory.Register(new PusherService(config.CoroutineRunner));

			LocalStorage.Initialize(config.CoroutineRunner);
			var device = getDeviceInfo();
			GameSpecific.Game = device.Game;

			DomainEvents.RegisterDomainEventHandlers(new[]{typeof(TorneVikServices).Assembly});
			// IsInitialized is set inside this callback, so it stays false until the user service
			// completes.
			Singleton<UserService>.Instance.Initialize(config.InitialUser, () =>
			{
				IsInitialized = true; 
				DomainEvents.Raise(new TorneVikServicesInitializedEvent());
			});

			// NetworkService.Initialize builds the default query string from DeviceInfo.Instance
			// and skips it when that is null, so device info must be set up before this call.
			DeviceInfo.Initialize(device);
			NetworkService.Initialize(
				config.ServerUrl, 
				device.Platform, 
				config.CoroutineRunner, 
				config.ApiRoutes ?? NetworkingRoutes.DefaultRoutes, 
				config.NetworkTimeoutSeconds, 
				config.MaxConcurrentApiRequests,
				config.OfflineIsError);

			if (config.IsDLCEnabled)
			{
				CommonServiceFactory.Register(new DownloadableContentService(config.CoroutineRunner));
			}

			if (config.IsBuffsServiceEnabled)
			{
				CommonServiceFactory.Register(new BuffsService(config.CoroutineRunner));
			}

			CommonServiceFactory.Register(new GiftingService(config.CoroutineRunner));

			// The frozen list is replaced only when the config supplies a non-empty one; otherwise
			// the previous contents stay.
			if (config.FrozenDLCItems != null && config.FrozenDLCItems.Count > 0)
			{
				FrozenDLCItems.Clear();
				FrozenDLCItems.AddRange(config.FrozenDLCItems);
			}
		}

		// Used for Unity
		public static void Initialize(Func<DeviceInfo> getDeviceInfo, string serverUrl, TypeModel protoBufSerializer, MonoBehaviour coroutineRunner, NetworkingRoutes routes = null, float timeout = 10f, DeviceUserDto initialUser = null, int maxConcurrentApiRequests = 2, bool offlineIsError = true)
		{
			// DLC and in-app purchasing are turned off here, and buffs stay off by default; this
			// overload defaults to 2 concurrent requests and OfflineIsError true, unlike the
			// configuration's own defaults.
			Initialize(getDeviceInfo, new TorneVikServicesConfiguration()
			{
				ServerUrl = serverUrl,
				ProtobufSerializer = protoBufSerializer,
				CoroutineRunner = coroutineRunner,
				ApiRoutes = routes,
				NetworkTimeoutSeconds = timeout,
				InitialUser = initialUser,
				MaxConcurrentApiRequests = maxConcurrentApiRequests,
				IsDLCEnabled = false,
				IsInAppPurchasingEnabled = false,
				OfflineIsError = offlineIsError
			});
		}

		/// <summary>
		/// Generally meant to be called from DLC checks since they happen before 'LoadUser'
		/// </summary>
		public static void SetTitanToken(string titanToken)
		{
			// Rebuilding the query string matters because BuildUrl reads it at send time, so even
			// requests already queued pick up the new token.
			DeviceInfo.Instance.TitanToken = titanToken;
			NetworkService.UpdateDefaultQueryString();
		}

		public static void SetPushEnabled(bool pushEnabled)
		{
			DeviceInfo.Instance.PushEnabled = pushEnabled;
			NetworkService.UpdateDefaultQueryString();
		}
		
		public static void SetDeviceLocale(string locale)
		{
			DeviceInfo.Instance.Locale = locale;
			NetworkService.UpdateDefaultQueryString();
		}

		public static bool IsShuttingDown { get; private set; }
		public static List<string> FrozenDLCItems { get; private set; } = new List<string>();
		/// <summary>
		/// IsShuttingDown stops NetworkService's queue loop from sending and makes a finishing Send
		/// drop its reply; the teardown below waits for LocalStorage.
		/// </summary>
		public static void ShutDown(Action onShutdownComplete = null)
		{
			IsShuttingDown = true;
			DomainEvents.Raise(new ShutDownEvent());
			LocalStorage.ShutDown(() =>
			{
				IsInitialized = false;
				if (CommonServiceFactory.ServiceExists<PusherService>())
				{
					CommonServiceFactory.GetService<PusherService>().ShutDown();
				}

				CommodityServiceRegistry.ShutDownAll();
				
				if (CommonServiceFactory.ServiceExists<BackgroundWork>())
				{
					CommonServiceFactory.GetService<BackgroundWork>().ShutDown();
				}

				if(_coroutineRunner != null)
				{
					// Stops every coroutine on the runner, including NetworkService's queue loop
					// and any requests in flight.
					_coroutineRunner.StopAllCoroutines();
					_coroutineRunner = null;
				}

				DomainEvents.ShutDown();
				CommonServiceFactoryRegistry.ShutDownAll();
				DiskBasedCache.ShutDown();
				onShutdownComplete?.Invoke();
			});
		}
	}

	public class TorneVikServicesConfiguration
	{
		public bool IsBuffsServiceEnabled { get; set; }
		public string ServerUrl { get; set; }
		public bool IsPusherEnabled { get; set; } = true;
		public bool IsDLCEnabled { get; set; } = true;
		public bool IsInAppPurchasingEnabled { get; set; } = true;
		public TypeModel ProtobufSerializer { get; set; }
		public NetworkingRoutes ApiRoutes { get; set; }
		public DeviceUserDto InitialUser { get; set; }
		public MonoBehaviour CoroutineRunner { get; set; }
		/// <summary>
		/// NetworkService raises values below 1 to 1.
		/// </summary>
		public int MaxConcurrentApiRequests { get; set; } = 3;
		public float NetworkTimeoutSeconds { get; set; } = 10;
		/// <summary>
		/// Defaults to false here, so offline requests wait rather than fail unless set.
		/// </summary>
		public bool OfflineIsError { get; set; }
		public List<string> FrozenDLCItems { get; set; }
	}

	public class TorneVikServicesInitializedEvent : IDomainEvent
	{
	}
}
