/*
 * Sends the game's HTTP transactions through BestHTTP for each singleton subclass, which supplies
 * the key for its own persistent request queue. Each Execute method wraps a call in a
 * PendingRequest. GET, POST, PUT and DELETE join the persistent queue, while HEAD is sent at once.
 * Queued requests go out when the queue was empty or when the in-flight list PendingRequests
 * drains, and a persist-until-successful request holds back the entries behind it. Each response
 * is classified, retried with growing delays while retries remain, and turned into a
 * TransactionResult for the callback. The request is then dropped from both lists and the next
 * queued request is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using EvtaTix.Constants;
using EvtaTix.Store;
using EvtaTix.Utilities;
using UnityEngine;

namespace EvtaTix.TransactionServer
{
    /// <summary>
    /// Various scripts use this class to submit web-accessible remote transactions.
    /// </summary>
    public abstract class TransactionManager<T> : SingletonGameObject<T> where T : MonoBehaviour
    {
        /// <summary>
        /// Read from the setting at each request, so that a server the setting names later is the one called.
        /// </summary>
        protected static string GAME_SERVER_BASE_URL
        {
            get { return Constants.ServerSettings.Url("https://game-server.example/game/", "game/"); }
        }

        /// <summary>
        /// Connect timeout and whole-request timeout for every request. The second value also sets
        /// BestHTTP's global idle connection time in Awake.
        /// </summary>
        private static readonly int FirstByteTimeoutSeconds = 10;
        private static readonly int LastByteTimeoutSeconds = 20;

        /// <summary>
        /// Sent as the clientVersion header; for example, major 2 and minor 7 give "2.7".
        /// </summary>
        private string _clientVersion = Constants.Constants.CLIENT_MAJOR_VERSION + "." + Constants.Constants.CLIENT_MINOR_VERSION;

        /// <summary>
        /// Each subclass names its own key, so each subclass gets a queue of its own.
        /// </summary>
        protected abstract string PersistentQueueKey { get; }

        /// <summary>
        /// Requests sent or waiting for a retry. A completion is handled only while its request is
        /// still in this list.
        /// </summary>
        protected LinkedList<PendingRequest> PendingRequests { get; private set; }
        protected PersistentRequestQueue PersistentRequestQueue { get; private set; }

        /// <summary>
        /// Must run before any Execute call, because sending uses both collections.
        /// HTTPManager.MaxConnectionIdleTime is static, so every subclass's Awake sets the same
        /// global value.
        /// </summary>
        public void Awake()
        {
            // So that requests to TransactionServer don't time out after 30 seconds
            HTTPManager.MaxConnectionIdleTime = TimeSpan.FromSeconds(LastByteTimeoutSeconds);

            if (PendingRequests == null)
            {
                PendingRequests = new LinkedList<PendingRequest>();
            }

            PersistentRequestQueue = new PersistentRequestQueue(PersistentQueueKey);
            // An identity change empties the persistent queue, dropping requests queued for the
            // previous identity. Requests already in PendingRequests carry on.
            Events.Instance.AddListener<AuthEvent>((authEvent) =>
            {
                if (authEvent.EventType == AuthEvent.Type.IdentityChanged)
                {
                    ClearPersistentQueue();
                }
            }, false);
        }

        protected static Dictionary<string, string> CreateHeaderDictionaryForJSON()
        {
            var headers = new Dictionary<string, string>();

            headers.Add("Content-Type", "application/json");

            return headers;
        }

        /// <summary>
        /// HEAD bypasses the persistent queue and, because RequiresAuth is false for it, is sent
        /// without credentials. Two retries allow at most three attempts.
        /// </summary>
        protected void ExecuteHTTPHead(string url, Action<TransactionResult> resultCallback)
        {
            if (string.IsNullOrEmpty(url))
            {
                DebugLog.LogError("Bad URL to execute WWW HEAD");
                return;
            }

            var request = CreateRequest(HTTPMethods.Head, url, resultCallback);
            request.RetriesLeft = 2;

            SendRequest(request);
        }

        /// <summary>
        /// Queued like POST, PUT and DELETE, but never persistent, so it never holds back later
        /// queue entries.
        /// </summary>
        protected void ExecuteHTTPGet(string url, Action<TransactionResult> resultCallback, Dictionary<string, string> extraHeaderParams = null, bool requireCognitoAuth = true)
        {
            if (string.IsNullOrEmpty(url))
            {
                DebugLog.LogError("Bad URL to execute WWW GET");
                return;
            }

            var request = CreateRequest(HTTPMethods.Get, url, resultCallback, extraHeaderParams);
            AddRequestToQueue(request);
        }

        /// <summary>
        /// persistUntilSuccessful gives a near-unlimited retry count and blocks later queue entries
        /// until this request finishes.
        /// </summary>
        protected void ExecuteHTTPPost(string url, Action<TransactionResult> resultCallback, Dictionary<string, string> extraHeaderParams = null, string postData = null, bool persistUntilSuccessful = false)
        {
            if (string.IsNullOrEmpty(url))
            {
                DebugLog.LogError("Bad URL to execute WWW POST");
                return;
            }

            var request = CreateRequest(HTTPMethods.Post, url, resultCallback, extraHeaderParams, postData, persistUntilSuccessful);
            AddRequestToQueue(request);
        }

        protected void ExecuteHTTPPut(string url, Action<TransactionResult> resultCallback, Dictionary<string, string> extraHeaderParams = null, string postData = null, bool persistUntilSuccessful = false)
        {
            if (string.IsNullOrEmpty(url))
            {
                DebugLog.LogError("Bad URL to execute WWW PUT");
                return;
            }

            var request = CreateRequest(HTTPMethods.Put, url, resultCallback, extraHeaderParams, postData, persistUntilSuccessful);
            AddRequestToQueue(request);
        }

        protected void ExecuteHTTPDelete(string url, Action<TransactionResult> resultCallback, Dictionary<string, string> extraHeaderParams = null, string postData = null)
        {
            if (string.IsNullOrEmpty(url))
            {
                DebugLog.LogError("Bad URL to execute WWW Delete");
                return;
            }

            var request = CreateRequest(HTTPMethods.Delete, url, resultCallback, extraHeaderParams, postData);
            AddRequestToQueue(request);
        }

        /// <summary>
        /// The request is added to the in-flight list before sending so the completion handler can
        /// find it. The HTTPRequest built here is stored on ActiveRequest and re-sent unchanged on
        /// retry, so its headers and body carry over.
        /// </summary>
        private void SendRequest(PendingRequest request)
        {
            PendingRequests.AddLast(request);
            var bhClientRequest = new HTTPRequest(new Uri(request.Url), request.Method, (req, response) => OnHTTPRequestFinished(request, req, response, request.ResultCallback));

            if (request.ExtraHeaderParams != null)
            {
                foreach (var pair in request.ExtraHeaderParams)
                {
                    bhClientRequest.AddHeader(pair.Key, pair.Value);
                }
            }

            bhClientRequest.ConnectTimeout = TimeSpan.FromSeconds(FirstByteTimeoutSeconds);
            bhClientRequest.Timeout = TimeSpan.FromSeconds(LastByteTimeoutSeconds);

            bhClientRequest.DisableRetry = false; // Doesn't seem to have any affect

            bhClientRequest.SetHeader("clientVersion", _clientVersion);
            bhClientRequest.SetHeader("buildNumber", SingletonGameObject<GameManager>.Instance.ClientBuildNumber.ToString());
            bhClientRequest.SetHeader("commitHash", SingletonGameObject<GameManager>.Instance.ClientCommitHash);
            bhClientRequest.SetHeader("clientPlatform", Application.platform.ToString());

            if (request.Method != HTTPMethods.Get && request.Method != HTTPMethods.Head)
            {
                // Retries reuse this HTTPRequest, so every attempt of one write carries the same
                // Guid.
                bhClientRequest.SetHeader("requestId", request.Id.ToString());
            }

            if (!string.IsNullOrEmpty(request.PostData))
            {
                bhClientRequest.RawData = System.Text.Encoding.UTF8.GetBytes(request.PostData);
            }

            request.ActiveRequest = bhClientRequest;

            // Only HEAD skips credentials; every other method waits for credentials before
            // sending.
            if (!request.RequiresAuth)
            {
                request.ActiveRequest.Send();
                return;
            }

            SendAuthenticatedRequest(request.ActiveRequest);
        }

        /// <summary>
        /// Credentials arrive asynchronously, and the headers are set in the callback just before
        /// Send. If the callback receives null, nothing is sent, so no response, retry or result
        /// callback follows and the request stays in PendingRequests.
        /// </summary>
        private void SendAuthenticatedRequest(HTTPRequest request) {
            GameManager.Instance.AuthManager.GetCognitoCredentialsAsync(credentials => {
                if (credentials == null) {
                    return;
                }

                request.SetHeader("identityId", SingletonGameObject<GameManager>.Instance.AuthManager.IdentityId);
                request.SetHeader("awsAccessKey", credentials.AccessKey);
                request.SetHeader("awsSecretKey", credentials.SecretKey);
                request.SetHeader("sessionToken", credentials.Token);

                request.Send();
            });
        }

        /// <summary>
        /// A fresh Guid is made per call, and retries keep the same PendingRequest and therefore
        /// the same id.
        /// </summary>
        private PendingRequest CreateRequest(HTTPMethods methodType, string url, Action<TransactionResult> resultCallback, Dictionary<string, string> extraHeaderParams = null, string postData = null, bool persistUntilSuccessful = false)
        {
            Guid id = Guid.NewGuid();
            return new PendingRequest(id, methodType, url, extraHeaderParams, postData, resultCallback, persistUntilSuccessful);
        }

        private void OnHTTPRequestFinished(PendingRequest pendingRequest, HTTPRequest request, HTTPResponse response, Action<TransactionResult> resultCallback)
        {
            // Completions for requests no longer in the in-flight list are dropped here.
            if (pendingRequest == null || !PendingRequests.Contains(pendingRequest))
            {
                DebugLog.LogError("Finished request not found in pending map: " + pendingRequest.Id);
                return;
            }

            // Determine whether the request succeeded so we know if we must retry or not...
            bool requestSuccessful = true;
            // A Finished state with no response or a 5xx counts as failure, while 4xx counts as
            // reaching the endpoint. States other than Finished, Error, TimedOut and
            // ConnectionTimedOut, such as Aborted, leave the request counted as successful.
            if (request.State == HTTPRequestStates.Finished)
            {
                // Check the catch-all failure case
                if (response == null || response.StatusCode >= 500)
                {
                    requestSuccessful = false;
                }
                else
                {
                    // We can still have 400's that are "request successful" flavor (IE: we hit the endpoint successfully, returned a specific validation failure)
                    requestSuccessful = true;
                }
            }
            else if (request.State == HTTPRequestStates.Error || request.State == HTTPRequestStates.TimedOut || request.State == HTTPRequestStates.ConnectionTimedOut)
            {
                requestSuccessful = false;
            }

            // If the request 401'd (not authorized) we should attempt to re-fetch new aws credentials and retry once.
            if (response?.StatusCode == 401) {
                DebugLog.LogWarning("Request 401, force refreshing credentials and retrying..");
                SingletonGameObject<GameManager>.Instance.AuthManager.ForceRefreshCredentials();
                requestSuccessful = false;
            }

            // The decrement is postfix. With the default of 3, failures retry at 3, 2 and 1. The
            // fourth failure sees 0 and falls through, so the failed result reaches the callback
            // and callers must check Successful.
            if (!requestSuccessful && pendingRequest.RetriesLeft-- > 0)
            {
                var message = "Request URL: " + request.Uri.AbsoluteUri + " failed with status: " + request.State + " - Retrying: ";
                message += response != null ? response.StatusCode + " " + response.Message : " null resp";
                DebugLog.LogWarning(message);

                RetryRequest(pendingRequest);
                return;
            }

            // Built for success and final failure alike; a null response gives status 599.
            var result = new TransactionResult(request, response);
            if (resultCallback != null)
            {
                // Callback exceptions are logged and swallowed, so analytics and the queue cleanup
                // below still run.
                try
                {
                    resultCallback(result);
                }
                catch (Exception e)
                {
                    var message = "Error processing HTTP Response: ";
                    message += "[" + (request != null ? request.Uri.AbsoluteUri + " state: " + request.State : " null req") + "]";
                    message += "[" + (response != null ? response.StatusCode + " " + response.Message : " null resp") + "]";
                    message += "[" + e.Message + e.StackTrace + "]";
                    DebugLog.LogError(message);
                }
            }

            AnalyticsManager.TrackNetworkTransaction(result, request, response);
            // The request leaves the queue only after its callback, so a persistent request keeps
            // its place through all its retries.
            PersistentRequestQueue.Remove(pendingRequest);
            PendingRequests.Remove(pendingRequest);

            // Queued requests advance only once nothing at all is in flight, HEAD requests
            // included.
            if (PendingRequests.Count == 0) {
                ProcessNextPersistentRequest();
            }
        }

        /// <summary>
        /// Resends the same HTTPRequest after the next delay from the request's schedule. For
        /// authenticated requests, credentials are fetched again before each resend.
        /// </summary>
        private void RetryRequest(PendingRequest request)
        {
            var delayMillis = request.GetNextRetryDelayMillis();
            Debug.LogWarning("Request failed, retrying in.. " + delayMillis + " - " + request.ActiveRequest.Uri);
            StartCoroutine(SendRequestAfterDelay(request.ActiveRequest, delayMillis, request.RequiresAuth));
        }

        protected bool AssertAuthenticated()
        {
            // Always passes: all requests require authentication even when there is no active authed user.
            return true;
        }

        private IEnumerator SendRequestAfterDelay(HTTPRequest request, float delayMillis, bool requiresAuth)
        {
            // The delay arrives in milliseconds and WaitForSeconds takes seconds, so 3000 becomes
            // 3.0.
            yield return new WaitForSeconds(delayMillis / 1000f);
            if (requiresAuth)
            {
                SendAuthenticatedRequest(request);
            }
            else
            {
                request.Send();
            }
        }

        /// <summary>
        /// Processing starts only when the new entry is the only one queued. Otherwise the entry
        /// waits until OnHTTPRequestFinished sees the in-flight list drain.
        /// </summary>
        private void AddRequestToQueue(PendingRequest request)
        {
            PersistentRequestQueue.Add(request);
            // No requests to block with, so send this one and let it retry in its own time
            if (PersistentRequestQueue.Count == 1)
            {
                // No requests in queue, send the newly added one
                ProcessNextPersistentRequest();
            }
        }

        private void ClearPersistentQueue()
        {
            PersistentRequestQueue.Clear();
        }

        /// <summary>
        /// Walks the queue in order, sends each entry not already in flight, and stops after the
        /// first persist-until-successful entry. Example: a queue of GET a, persistent POST b and
        /// PUT c sends a and b, and c waits until both finish. An empty queue raises
        /// PersistedRequestQueueCleared.
        /// </summary>
        protected void ProcessNextPersistentRequest()
        {
            if (PersistentRequestQueue.Count == 0)
            {
                // No requests to process
                Events.Instance.Raise(new PersistedRequestQueueCleared());
                return;
            }

            for (var requestIndex = 0; requestIndex < PersistentRequestQueue.Count; requestIndex++)
            {
                var request = PersistentRequestQueue.ElementAt(requestIndex);
                if (request == null)
                {
                    continue;
                }

                if (PendingRequests.Contains(request))
                {
                    DebugLog.LogError("Next persistent request already on pending request list - we should not have arrived here. id: " + request.Id);
                    continue;
                }

                SendRequest(request);

                // We will only allow one persistent request to execute at a time,
                // so we breakout here
                if (request.PersistUntilSuccessful)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Building a result also pushes the server time to PlayerClockManager and any economy checksum
    /// to StoreManager. Creating one can therefore start a store refetch.
    /// </summary>
    public class TransactionResult
    {
        public TransactionResult(HTTPRequest request, HTTPResponse response)
        {
            if (response == null)
            {
                // When there is no response (an error or timeout), status 599 marks the result as
                // failed, and Data holds the URI and the exception text.
                Data = request.Uri + " Undefined Exception: " + request.Exception;
                StatusCode = 599;
                return;
            }

            // This header holds the server time in milliseconds as an integer.
            string serverTimeString = response.GetFirstHeaderValue("x-servertime-millis");
            if (!string.IsNullOrEmpty(serverTimeString))
            {
                var time = long.Parse(serverTimeString);
                SingletonGameObject<PlayerClockManager>.Instance.UpdateTimestamp(time);
            }

            string gameDataChecksum = response.GetFirstHeaderValue("x-gamedata-checksum");
            if (!string.IsNullOrEmpty(gameDataChecksum))
            {
                long parsedValue = 0;
                if (long.TryParse(gameDataChecksum, out parsedValue))
                {
                    EconomyChecksum = parsedValue;
                    SingletonGameObject<StoreManager>.Instance.UpdateEconomyChecksum(EconomyChecksum);
                }
            }

            string errorCodeString = response.GetFirstHeaderValue("x-errorcode");
            if (!string.IsNullOrEmpty(errorCodeString))
            {
                long code = 0;
                if (long.TryParse(errorCodeString, out code))
                {
                    ErrorCode = code;
                }
            }

            StatusCode = response.StatusCode;
            Data = response.DataAsText;
        }

        public int StatusCode { get; private set; }
        public long ErrorCode { get; private set; }
        public string Data { get; private set; }
        /// <summary>
        /// Computed anew on each read as UTC ticks followed by a new Guid, so two reads differ.
        /// </summary>
        public string ID { get { return DateTime.UtcNow.Ticks.ToString() + Guid.NewGuid(); } }
        /// <summary>
        /// A new id of the same form, for a transaction that has no result (the idle runner upgrade).
        /// </summary>
        public static string GetRandomID() { return DateTime.UtcNow.Ticks.ToString() + Guid.NewGuid(); }
        public long EconomyChecksum { get; private set; }

        /// <summary>
        /// 4xx, 5xx (including the 599 set for no response) and 202 count as failure. Every other
        /// code, including 1xx and 3xx, counts as success.
        /// </summary>
        public bool Successful
        {
            get
            {
                if (StatusCode >= 400 || StatusCode == 202)
                {
                    return false;
                }

                return true;
            }
        }

        public override string ToString()
        {
            return StatusCode + " - " + Data;
        }
    }

    public class PendingRequest
    {
        /// <summary>
        /// Retries after the first attempt, so up to four attempts in all.
        /// </summary>
        private static readonly int DEFAULT_RETRIES = 3;
        /// <summary>
        /// Shared by all requests, but each request walks it with its own index and then repeats
        /// the last value. Example: six retries wait 1, 3, 5, 8, 8 and 8 seconds.
        /// </summary>
        private static int[] retryDelaysMillis = { 1000, 3000, 5000, 8000 };
        private int _retryDelayIndex;

        public PendingRequest(Guid Id, HTTPMethods method, string url, Dictionary<string, string> extraHeaderParams, string postData, Action<TransactionResult> resultCallback, bool persistUntilSuccessful)
        {
            this.Id = Id;
            Method = method;
            Url = url;
            ExtraHeaderParams = extraHeaderParams;
            PostData = postData;
            RetriesLeft = DEFAULT_RETRIES;
            PersistUntilSuccessful = persistUntilSuccessful;
            if (persistUntilSuccessful)
            {
                // If we want to retry "forever" we can simply set these retries high. It wil unqueue them once they succeed
                RetriesLeft = int.MaxValue;
            }

            ResultCallback = resultCallback;
            _retryDelayIndex = 0;
        }

        public Guid Id { get; private set; }
        public string Url { get; private set; }
        public HTTPMethods Method { get; private set; }
        public Dictionary<string, string> ExtraHeaderParams { get; private set; }
        public int RetriesLeft { get; set; }
        public string PostData { get; private set; }
        public bool PersistUntilSuccessful { get; private set; }
        public Action<TransactionResult> ResultCallback { get; set; }
        public HTTPRequest ActiveRequest { get; set; }

        /// <summary>
        /// Only HEAD is sent without credentials.
        /// </summary>
        public bool RequiresAuth {
            get { return Method != HTTPMethods.Head; }
        }

        public int GetNextRetryDelayMillis()
        {
            if (_retryDelayIndex < retryDelaysMillis.Length)
            {
                return retryDelaysMillis[_retryDelayIndex++];
            }
            return retryDelaysMillis[retryDelaysMillis.Length - 1];
        }
    }

    /// <summary>
    /// Raised when ProcessNextPersistentRequest finds the queue empty.
    /// </summary>
    public class PersistedRequestQueueCleared : GameEvent { }
}
