/*
 * Bundles several NetworkRequests into one batched request and fans the single reply back out to
 * them. The constructor serializes each child and snapshots its method, headers, query parameters
 * and body into a BatchedRequest. SerializeRequest then serializes that list as this request's own
 * body. When the reply arrives, NetworkRequestFinished decodes it in background work as a
 * BatchedResponse and hands each child the entry at its own index, with the shared status code,
 * timeout flag and error.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
	public class BatchedNetworkRequest : NetworkRequest
	{
		/// <summary>
		/// Snapshots taken at construction; each child's body bytes are copied into a new list, so
		/// later changes to a child's Content are not seen here.
		/// </summary>
		private readonly List<BatchedRequest> _batchedRequests;

		private IList<NetworkRequest> Requests { get; }

		/// <summary>
		/// One POST to $batch carrying the requests in order; the server answers each in the same
		/// position of the BatchedResponse.
		/// </summary>
		public BatchedNetworkRequest(IList<NetworkRequest> requests)
			: base(NetworkService.Routes[NetworkingRoutes.Batching], null, HttpMethod.Post)
		{
			Requests = requests;
			_batchedRequests = new List<BatchedRequest>();
			foreach (var request in requests)
			{
				// Each child must produce its Content before it is snapshotted, or its body would
				// be null in the batch.
				request.SerializeRequest();
				_batchedRequests.Add(new BatchedRequest
				{
					MethodName = request.MethodName,
					Method = request.Method,
					Content = request.Content != null ? new List<byte>(request.Content) : null,
					Headers = request.Headers,
					QueryParams = request.QueryParams
				});
			}
		}

		public override void SerializeRequest()
		{
			Content = Serializer.Serialize(_batchedRequests);

			if (LogManager.Instance.LogLevel <= LogLevel.Debug)
			{
				var s = string.Format("Serialized batch request into {0} bytes with requests:\n", Content.Length);
				foreach (var item in _batchedRequests)
				{
					var length = (item.Content != null) ? item.Content.Count : 0;
					s += string.Format("\t{0} Content Length {1}\n", item.MethodName, length);
				}
				Logger.Debug(s);
			}
		}
		
		public override void NetworkRequestFinished (int httpResponseCode, bool timedOut, int sentLength, byte[] data, int length, Error error, Action onFinished = null)
		{
			// With no body at all, every child finishes at once with the same error and no data.
			if (data == null)
			{
				foreach (var request in Requests)
					request.NetworkRequestFinished(httpResponseCode, timedOut, sentLength, null, 0, error);

				onFinished?.Invoke();
			}
			else
			{
				BatchedResponse response = null;
				Response vanillaResponse = null;

				// The first delegate only decodes and may replace error; the second reads both
				// response and error, so it relies on running after the first.
				CommonServiceFactory.GetService<BackgroundWork>().ScheduleBackgroundWork(() =>
				{
					try
					{
						response = Serializer.Deserialize<BatchedResponse>(data, length);
					}
					catch (Exception ex)
					{
						try
						{
							// A body that fails to decode as a batch may still be a plain Response
							// carrying a server error, which is then reported to every child.
							vanillaResponse = Serializer.Deserialize<Response>(data, length);
							if (vanillaResponse?.Error != null)
							{
								error = vanillaResponse.Error;
							}
						}
						catch (Exception)
						{
							Logger.Debug("Failed to deserialize batch response and also failed to deserialize it as a vanilla Response");
						}

						// Decide whether or not to even log something.
						if (vanillaResponse == null)
						{
							if (Serializer.MimeType == "application/x-protobuf")
							{
								Logger.Warn("BatchedNetworkRequest failed to deserialize buffer of length " + length);
								if (LogManager.Instance.LogLevel <= LogLevel.Debug)
								{
									Logger.Debug("UTF8 version of response was: " + Encoding.UTF8.GetString(data, 0, length));
								}
							}
							else
							{
								Logger.Warn("BatchedNetworkRequest failed to deserialize [" + Encoding.UTF8.GetString(data, 0, length) + "]");
							}
						}

						// This is a shortcut - let the whole batch fail rather than doing them one by one
						if (vanillaResponse?.Error == null)
							error = new Error(Errors.General.SerializationError.ErrorCode, ex.Message, System.Net.HttpStatusCode.BadRequest, ex.StackTrace);
					}

				}, () =>
				{
					for (int i = 0; i < Requests.Count; i++)
					{
						var request = Requests[i];
						// A reply with fewer entries than requests gives the extra children null
						// data and length 0; for example, three requests and two entries leave the
						// third with nothing.
						var result = response?.Data?.ElementAtOrDefault(i);
						request.NetworkRequestFinished(httpResponseCode, timedOut, sentLength, result, result?.Length ?? 0, error);
					}

					if (onFinished != null)
						onFinished();
				});
			}
		}
	}
}
