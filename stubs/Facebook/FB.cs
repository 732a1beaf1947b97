// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in service that is not rebuilt: the SDK
// initialises, nobody is logged in, a login answers cancelled, and Graph API calls and app requests answer
// with the error or cancellation a logged-out user gets.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
        IEnumerable<string> To { get; }
    }

    internal class Result : IGraphResult, ILoginResult, IAppRequestResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public IEnumerable<string> To { get; set; }

        internal static Result NotLoggedIn()
        {
            const string message = "An active access token must be used to query information about the current user.";
            return new Result
            {
                Error = message,
                RawResult = "{\"error\":{\"message\":\"" + message + "\",\"type\":\"OAuthException\",\"code\":2500}}"
            };
        }

        internal static Result UserCancelled()
        {
            return new Result
            {
                Cancelled = true,
                ResultDictionary = new Dictionary<string, object> { { "cancelled", true } },
                RawResult = "{\"cancelled\":true}"
            };
        }
    }

    public class AccessToken
    {
        /// <summary>The logged-in user's token: none, as nobody logs in.</summary>
        public static AccessToken CurrentAccessToken { get; private set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// onHideUnity is ignored and onInitComplete runs before Init returns, whereas the SDK
        /// calls it once the platform has finished initialising, which can be later.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("Facebook: app activated");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (callback != null)
            {
                callback(Result.UserCancelled());
            }
        }

        /// <summary>
        /// Does nothing, as there is never a token to clear; the SDK's LogOut clears the current
        /// access token.
        /// </summary>
        public static void LogOut()
        {
        }

        /// <summary>
        /// query, method and formData are ignored and no request is sent, so every call gets the
        /// same OAuthException (code 2500) that the SDK reports for a query about the user with no
        /// active token.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            if (callback != null)
            {
                callback(Result.NotLoggedIn());
            }
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null)
            {
                callback(Result.UserCancelled());
            }
        }

        public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to,
            string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null)
            {
                callback(Result.UserCancelled());
            }
        }
    }

    public static class Utilities
    {
        public static bool TryGetValue<T>(IDictionary<string, object> dictionary, string key, out T value)
        {
            object found;
            if (dictionary.TryGetValue(key, out found) && found is T)
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
