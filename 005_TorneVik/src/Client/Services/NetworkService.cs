using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using UnityEngine;
using TorneVik.Common;
using UnityEngine.Networking;
using Object = System.Object;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Alone discards every queued request, so use it only when the pending calls no longer matter.
	/// </summary>
	public enum NetworkRequestPriority
	{
		Low, // Inserted at back
		High, // Inserted at front
		Alone, // Removes all pending requests - cancels queue and replaces with this item.
		pNormal = Low // the Pantheon requests' name for a plain queued request (001's PantheonNetworkRequestFactory)
	}

	public enum SerializationMethod
	{
		Protobuf,
		Json
	}

	public delegate void NetworkRequestFinishedHandler(NetworkRequestFinishedEventArgs networkRequestFinished);
	public delegate void NetworkRequestStartedHandler(NetworkRequestStartedEventArgs networkRequestStarted);

	/// <summary>
	/// Sends the queued requests to the server from a coroutine on the runner: a request sent
	/// Alone goes by itself, two or more Low/High requests ready at once go as one batch to
	/// $batch, at most MaxNumberOfConcurrentApiRequests at a time. The URL is the server URL, the
	/// route, the device's and the user's query parameters and the request's own; the body goes
	/// through the registered serializer.
	/// </summary>
	public static class NetworkService
	{
		private static readonly ILogger Logger = LogManager.Instance.GetLogger();
		private static readonly List<NetworkRequest> PendingRequests = new List<NetworkRequest>();
		// Queued or in flight: a request whose DependsOn is in here waits.
		private static readonly HashSet<NetworkRequest> UnfinishedRequests = new HashSet<NetworkRequest>();
		private static string _serverUrl;
		private static float _timeoutSeconds = 10f;
		private static int _requestsInFlight;
		private static bool _isOnline = true;
		private static string _defaultQueryString = string.Empty;
		private static DeviceUserDto _user;

		public static NetworkRequestStartedHandler NetworkRequestStarted;
		public static NetworkRequestFinishedHandler NetworkRequestFinished;

		internal static string ServerUrl => _serverUrl;

		public static NetworkingRoutes Routes { get; private set; } = NetworkingRoutes.DefaultRoutes;
		public static int MaxNumberOfConcurrentApiRequests { get; private set; } = 2;
		public static bool AlwaysOnline { get; set; }
		public static bool OfflineIsError { get; set; } = true;
		public static int MaxSizeToCheckSignature { get; set; }
		public static bool DisableResponseSignatures { get; set; }

		/// <summary>
		/// The server's clock, taken from the Date header of the latest reply; the device's clock
		/// until a reply has come.
		/// </summary>
		public static ServerDateTime ApproximateServerTime { get; private set; } = DateTime.UtcNow;

		public static void Initialize(string serverUrl, Platform platform, MonoBehaviour coroutineRunner, NetworkingRoutes routes,
		                              float timeoutSeconds, int maxConcurrentApiRequests, bool offlineIsError)
		{
			_serverUrl = serverUrl.TrimEnd('/');
			Routes = routes ?? NetworkingRoutes.DefaultRoutes;
			_timeoutSeconds = timeoutSeconds;
			MaxNumberOfConcurrentApiRequests = Math.Max(1, maxConcurrentApiRequests);
			OfflineIsError = offlineIsError;
			PendingRequests.Clear();
			UnfinishedRequests.Clear();
			_requestsInFlight = 0;
			_isOnline = true;
			NetworkDownloadHandler.Init();
			UpdateDefaultQueryString();
			Logger.Info("NetworkService talking to {0} for {1}", _serverUrl, platform);
			coroutineRunner.StartCoroutine(ProcessQueue(coroutineRunner));
		}

		/// <summary>
		/// Keeps the signed-in user's identity for the query string of every later request; null
		/// drops it.
		/// </summary>
		public static void BuildDefaultQueryParameters(DeviceUserDto user)
		{
			_user = user;
			UpdateDefaultQueryString();
		}

		public static void UpdateDefaultQueryString()
		{
			// Before DeviceInfo is set up there is nothing to build; Initialize builds it.
			if (DeviceInfo.Instance == null)
			{
				return;
			}
			var query = DeviceInfo.Instance.ToQueryString();
			if (_user != null)
			{
				query += "&c_user_id=" + _user.Id.ToString(CultureInfo.InvariantCulture)
				         + "&c_session_token=" + Uri.EscapeDataString(_user.SecretKey ?? string.Empty);
			}
			_defaultQueryString = query;
		}

		/// <summary>
		/// High goes ahead of every Low request (after the High ones already waiting), Low at the
		/// back, and Alone cancels every request still waiting before it joins the queue.
		/// </summary>
		public static void QueueNetworkRequest(NetworkRequest request)
		{
			switch (request.Priority)
			{
				case NetworkRequestPriority.Alone:
					var cancelled = PendingRequests.ToList();
					PendingRequests.Clear();
					foreach (var pending in cancelled)
					{
						UnfinishedRequests.Remove(pending);
						pending.NetworkRequestFinished(0, false, 0, null, 0, Errors.General.UserCancelledOperation);
					}
					PendingRequests.Add(request);
					break;
				case NetworkRequestPriority.High:
					var index = PendingRequests.FindIndex(r => r.Priority == NetworkRequestPriority.Low);
					PendingRequests.Insert(index < 0 ? PendingRequests.Count : index, request);
					break;
				default:
					PendingRequests.Add(request);
					break;
			}
			UnfinishedRequests.Add(request);
		}

		private static IEnumerator ProcessQueue(MonoBehaviour coroutineRunner)
		{
			while (true)
			{
				if (!TorneVikServices.IsShuttingDown)
				{
					SendReadyRequests(coroutineRunner);
				}
				yield return null;
			}
			// ReSharper disable once FunctionNeverReturns
		}

		private static void SendReadyRequests(MonoBehaviour coroutineRunner)
		{
			if (PendingRequests.Count > 0 && !AlwaysOnline && Application.internetReachability == NetworkReachability.NotReachable)
			{
				SetOnline(false);
				if (!OfflineIsError)
				{
					// The requests wait until the device is back online.
					return;
				}
				var failed = PendingRequests.ToList();
				PendingRequests.Clear();
				foreach (var request in failed)
				{
					UnfinishedRequests.Remove(request);
					request.NetworkRequestFinished(0, false, 0, null, 0, Errors.General.NetworkingError);
				}
				return;
			}

			while (_requestsInFlight < MaxNumberOfConcurrentApiRequests)
			{
				var ready = PendingRequests.Where(r => r.DependsOn == null || !UnfinishedRequests.Contains(r.DependsOn)).ToList();
				if (ready.Count == 0)
				{
					return;
				}
				NetworkRequest toSend;
				var batch = ready.TakeWhile(r => r.Priority != NetworkRequestPriority.Alone).ToList();
				if (batch.Count > 1)
				{
					batch.ForEach(r => PendingRequests.Remove(r));
					toSend = new BatchedNetworkRequest(batch);
				}
				else
				{
					toSend = ready[0];
					PendingRequests.Remove(toSend);
				}
				// Observers hear of each request they will hear of again when its reply is decoded.
				foreach (var request in batch.Count > 1 ? batch : new List<NetworkRequest> { toSend })
				{
					NetworkRequestStarted?.Invoke(new NetworkRequestStartedEventArgs { Request = request });
				}
				_requestsInFlight++;
				coroutineRunner.StartCoroutine(Send(toSend, () =>
				{
					_requestsInFlight--;
					UnfinishedRequests.Remove(toSend);
					foreach (var request in batch)
					{
						UnfinishedRequests.Remove(request);
					}
				}));
			}
		}

		private static IEnumerator Send(NetworkRequest request, Action onFinished)
		{
			var serializer = CommonServiceFactory.GetService<ISerializer>();
			try
			{
				request.SerializeRequest();
			}
			catch (Exception ex)
			{
				Logger.Error("Failed to serialize request to " + request.MethodName + ": " + ex);
				request.NetworkRequestFinished(0, false, 0, null, 0, Errors.General.SerializationError, onFinished);
				yield break;
			}

			var handler = NetworkDownloadHandler.CheckoutHandler();
			var webRequest = new UnityWebRequest(BuildUrl(request), request.Method.ToString().ToUpperInvariant());
			webRequest.downloadHandler = handler;
			webRequest.disposeDownloadHandlerOnDispose = false;
			if (request.Content != null)
			{
				webRequest.uploadHandler = new UploadHandlerRaw(request.Content);
				webRequest.SetRequestHeader("Content-Type", serializer.MimeType);
			}
			webRequest.SetRequestHeader("Accept", serializer.MimeType);
			if (request.Headers != null)
			{
				foreach (var header in request.Headers)
				{
					webRequest.SetRequestHeader(header.Key, header.Value);
				}
			}

			webRequest.SendWebRequest();
			var waiter = new TimeOutYieldInstruction(webRequest, _timeoutSeconds);
			yield return waiter;

			if (TorneVikServices.IsShuttingDown)
			{
				webRequest.Dispose();
				handler.Dispose();
				yield break;
			}

			var statusCode = (int)webRequest.responseCode;
			byte[] data = null;
			var length = 0;
			Error error = null;
			if (waiter.TimedOut)
			{
				webRequest.Abort();
				error = Errors.General.NetworkRequestTimedOut;
			}
			else if (webRequest.isNetworkError)
			{
				Logger.Warn("Network error for request to " + request.MethodName + ": " + webRequest.error);
				error = Errors.General.NetworkingError;
				SetOnline(false);
			}
			else
			{
				SetOnline(true);
				UpdateServerTime(webRequest.GetResponseHeader("Date"));
				if (handler.ReceivedLength > 0)
				{
					// The pooled buffer goes back to the pool only after the reply is decoded.
					data = handler.ReceivedContent;
					length = handler.ReceivedLength;
				}
				if (statusCode == (int)HttpStatusCode.Unauthorized || statusCode == (int)HttpStatusCode.Forbidden)
				{
					error = Errors.General.Unauthorized;
				}
				else if (statusCode >= 400 && data == null)
				{
					// An error reply without a body; one with a body carries its own Error.
					error = new Error(Errors.General.InternalServerError.ErrorCode, webRequest.error, (HttpStatusCode)statusCode);
				}
			}
			webRequest.Dispose();

			request.NetworkRequestFinished(statusCode, waiter.TimedOut, request.Content?.Length ?? 0, data, length, error, () =>
			{
				handler.Dispose();
				onFinished();
			});
		}

		/// <summary>
		/// Fetches a file by its full URL (downloadable content) and hands its bytes to the
		/// callback, or null when the download fails; progress is raised as
		/// DownloadRawContentProgressEvent for the item.
		/// </summary>
		public static IEnumerator DownloadRawContent(string url, Action<byte[]> callback, object item)
		{
			using (var webRequest = UnityWebRequest.Get(url))
			{
				webRequest.SendWebRequest();
				var waiter = new TimeOutYieldInstruction(webRequest, _timeoutSeconds)
				{
					DownloadProgressMonitor = progress => DomainEvents.Raise(new DownloadRawContentProgressEvent
					{
						ItemBeingDownloaded = item,
						DownloadSizeInBytes = (long)webRequest.downloadedBytes,
						Progress = progress
					})
				};
				yield return waiter;

				if (waiter.TimedOut || webRequest.isNetworkError || webRequest.isHttpError)
				{
					Logger.Warn("Failed to download " + url + ": " + (waiter.TimedOut ? "timed out" : webRequest.error));
					callback(null);
				}
				else
				{
					callback(webRequest.downloadHandler.data);
				}
			}
		}

		private static string BuildUrl(NetworkRequest request)
		{
			var url = _serverUrl + "/" + request.MethodName + "?" + _defaultQueryString;
			if (request.QueryParams != null)
			{
				foreach (var param in request.QueryParams)
				{
					url += "&" + Uri.EscapeDataString(param.Key) + "=" + Uri.EscapeDataString(param.Value ?? string.Empty);
				}
			}
			return url;
		}

		private static void UpdateServerTime(string dateHeader)
		{
			DateTime serverTime;
			if (!string.IsNullOrEmpty(dateHeader)
			    && DateTime.TryParse(dateHeader, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out serverTime))
			{
				ApproximateServerTime = new ServerDateTime(serverTime);
			}
		}

		private static void SetOnline(bool isOnline)
		{
			if (_isOnline != isOnline)
			{
				_isOnline = isOnline;
				DomainEvents.Raise(new ConnectivityChangedEvent { IsOnline = isOnline });
			}
		}
	}
}
