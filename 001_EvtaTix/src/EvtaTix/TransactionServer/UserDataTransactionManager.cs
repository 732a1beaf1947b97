/*
 * Keeps a local cache of per-user key/value items and sends changes to the game server's userData
 * endpoint. RequestUserDataInit creates or empties the cache, GetCachedUserData reads it, and the
 * typed ReportUserData overloads write through it: unchanged values are skipped, unknown keys are
 * POSTed and known keys are PUT with their cached version. Every response goes through one shared
 * handler that parses the returned items with a custom JSON converter and merges them into the
 * cache before the caller's callback runs. The cache is null until RequestUserDataInit, so lookups
 * and reports throw if called before it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvtaTix.Utilities;
using UnityEngine;

namespace EvtaTix.TransactionServer
{
    public class UserDataTransactionManager : TransactionManager<UserDataTransactionManager>
    {
        protected override string PersistentQueueKey { get { return "UserData_"; } }

        private static readonly string USER_DATA_URI = "userData";

        /// <summary>
        /// Keyed by itemKey and filled only by parsed server responses or by forceCache writes.
        /// </summary>
        private Dictionary<string, UserData> _userData;

        public UserDataTransactionManager() { }

        /// <summary>
        /// One cached item, holding the value boxed as string, long, bool or double and the version
        /// sent back with PUT requests.
        /// </summary>
        private class UserData
        {
            public object dataValue;
            public int dataVersion;

            public UserData(object dataValue, int version)
            {
                this.dataValue = dataValue;
                this.dataVersion = version;
            }
        }

        /// <summary>
        /// Read-only converter that turns a response body into the cache dictionary; writing throws
        /// NotSupportedException.
        /// </summary>
        private class UserDataConverter : JsonConverter
        {
            public UserDataConverter()
            {
            }

            public override bool CanRead
            {
                get { return true; }
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return (objectType == typeof(Dictionary<string, UserData>));
            }

            /// <summary>
            /// Walks every remaining token flat rather than by nesting: each StartObject resets the
            /// fields, known property names fill them, and each EndObject stores an item. For
            /// example {"itemKey":"a","longValue":5} becomes "a" -&gt; (5L, version 1).
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                string key = string.Empty;
                object val = null;
                // Stays null unless a version property is read, and a missing version is stored as
                // 1.
                int? version = null;
                Dictionary<string, UserData> userDataDict = new Dictionary<string, UserData>();

                while (reader.Read())
                {
                    // Base item object
                    if (reader.TokenType == JsonToken.StartObject)
                    {
                        // Resetting stops a property missing from this item from carrying over
                        // from the previous one.
                        key = string.Empty;
                        val = null;
                        version = null;
                        continue;
                    }
                    // Data properties are going to be keyed
                    if (reader.TokenType == JsonToken.PropertyName)
                    {
                        switch (reader.Value as string)
                        {
                            case "itemKey":
                                key = reader.ReadAsString();
                                break;
                            case "stringValue":
                                val = reader.ReadAsString();
                                break;
                            case "longValue":
                                // The raw token goes through Convert.ToInt64, so the cached value
                                // is always a boxed long, matching the long casts in
                                // ReportUserData and GetCachedUserData<long>.
                                reader.Read();
                                val = Convert.ToInt64(reader.Value);
                                break;
                            case "booleanValue":
                                val = reader.ReadAsBoolean();
                                break;
                            case "doubleValue":
                                val = reader.ReadAsDouble();
                                break;
                            case "version":
                                version = reader.ReadAsInt32();
                                break;
                            default:
                                break;
                        }
                        continue;
                    }
                    // Terminate base object & push new item into dictionary
                    if (reader.TokenType == JsonToken.EndObject)
                    {
                        // A repeated itemKey overwrites the earlier entry, so the last item in the
                        // body wins.
                        userDataDict[key] = new UserData(val, version.HasValue ? version.Value : 1);
                    }
                }
                return userDataDict;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        public void Clear()
        {
            // Does nothing if the cache was never created, and keeps the dictionary instance when
            // it was.
            if (_userData != null)
            {
                _userData.Clear();
            }
        }

        /// <summary>
        /// Nothing is fetched here: the cache starts empty, the initialized event is raised at
        /// once, and the cache is filled by later responses.
        /// </summary>
        public void RequestUserDataInit()
        {
            if (_userData == null)
            {
                _userData = new Dictionary<string, UserData>();
            }
            else
            {
                _userData.Clear();
            }

            Events.Instance.Raise<UserDataInitializedEvent>(new UserDataInitializedEvent());
        }

        public bool ContainsKey(string key)
        {
            return _userData.ContainsKey(key);
        }

        // Uses native types since Type Coersion always works the way you want it to...
        public T GetCachedUserData<T>(string key) where T : IConvertible
        {
            // We'll return a boxed type cast accordingly
            if (_userData.ContainsKey(key))
            {
                UserData data = _userData[key];
                // T must match the stored runtime type exactly; a stored 5L read as
                // GetCachedUserData<int> logs and throws instead of converting.
                if (typeof(T) != data.dataValue.GetType())
                {
                    string error = "Type is not supported for UserData: " + typeof(T);
                    DebugLog.LogError(error);
                    throw new Exception(error);
                }
                return (T)data.dataValue;
            }
            // Missing keys return default(T), such as 0, false or null, so a missing key looks the
            // same as a stored default.
            return default(T);
        }

        /// <summary>
        /// An unchanged value sends no request and the callback is never invoked. Otherwise a
        /// cached key is PUT and a new key is POSTed.
        /// </summary>
        public void ReportUserData(string key, string val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            if (_userData.ContainsKey(key))
            {
                if (String.Compare((string)_userData[key].dataValue, val) == 0)
                {
                    return;
                }
                PutUserData("stringValue", key, val, resultCallback, forceCache);
            }
            else
            {
                PostUserData("stringValue", key, val, resultCallback, forceCache);
            }
        }

        public void ReportUserData(string key, long val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            if (_userData.ContainsKey(key))
            {
                // The cached value must be a boxed long; an item stored under this key with
                // another type makes this cast throw.
                if ((long)_userData[key].dataValue == val)
                {
                    return;
                }
                PutUserData("longValue", key, val, resultCallback, forceCache);
            }
            else
            {
                PostUserData("longValue", key, val, resultCallback, forceCache);
            }
        }

        public void ReportUserData(string key, bool val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            if (_userData.ContainsKey(key))
            {
                if ((bool)_userData[key].dataValue == val)
                {
                    return;
                }
                PutUserData("booleanValue", key, val, resultCallback, forceCache);
            }
            else
            {
                PostUserData("booleanValue", key, val, resultCallback, forceCache);
            }
        }

        public void ReportUserData(string key, double val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            if (_userData.ContainsKey(key))
            {
                // double.Epsilon is the smallest positive double, so in practice only an exactly
                // equal value skips the request.
                double diff = Math.Abs((double)_userData[key].dataValue - val);
                if (diff <= double.Epsilon)
                {
                    return;
                }
                PutUserData("doubleValue", key, val, resultCallback, forceCache);
            }
            else
            {
                PostUserData("doubleValue", key, val, resultCallback, forceCache);
            }
        }

        private void GetUserData(Action<TransactionResult> resultCallback)
        {
            string url = GAME_SERVER_BASE_URL + USER_DATA_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// Sends no version. With forceCache the cache holds the value at version 1 at once, before
        /// the reply arrives, and the response handler may later overwrite it.
        /// </summary>
        private void PostUserData(string dataType, string key, object val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            string url = GAME_SERVER_BASE_URL + USER_DATA_URI;
            string bodyJson = SerializeUserData(key, dataType, val);
            Action<TransactionResult> responseHandler = CreateResponseHandler(resultCallback);
            ExecuteHTTPPost(url, responseHandler, CreateHeaderDictionaryForJSON(), bodyJson);

            if (forceCache)
            {
                _userData[key] = new UserData(val, 1);
            }
        }

        private void PutUserData(string dataType, string key, object val, Action<TransactionResult> resultCallback, bool forceCache = false)
        {
            string url = GAME_SERVER_BASE_URL + USER_DATA_URI;
            // Needs the key already cached, which the ReportUserData overloads check before
            // calling; the current cached version goes into the body.
            string bodyJson = SerializeUserData(key, dataType, val, _userData[key].dataVersion);
            Action<TransactionResult> responseHandler = CreateResponseHandler(resultCallback);
            ExecuteHTTPPut(url, responseHandler, CreateHeaderDictionaryForJSON(), bodyJson);

            if (forceCache)
            {
                // Raises the local version ahead of the server's reply, for example from 3 to 4.
                _userData[key] = new UserData(val, _userData[key].dataVersion + 1);
            }
        }

        /// <summary>
        /// Builds a flat object such as {"itemKey":"a","stringValue":"x"}; the overload below also
        /// adds "version" for PUTs.
        /// </summary>
        private string SerializeUserData(string itemKey, string valKey, object val)
        {
            IDictionary<string, object> dataDict = new Dictionary<string, object>();
            dataDict.Add("itemKey", itemKey);
            dataDict.Add(valKey, val);
            return JsonConvert.SerializeObject(dataDict);
        }

        private string SerializeUserData(string itemKey, string valKey, object val, int version)
        {
            IDictionary<string, object> dataDict = new Dictionary<string, object>();
            dataDict.Add("itemKey", itemKey);
            dataDict.Add(valKey, val);
            dataDict.Add("version", version);
            return JsonConvert.SerializeObject(dataDict);
        }

        /// <summary>
        /// Wraps the caller's callback so the reply is parsed and merged first, failures are
        /// logged, and the callback still runs in every case, including after a parse error.
        /// </summary>
        private System.Action<TransactionResult> CreateResponseHandler(Action<TransactionResult> resultCallback)
        {
            Action<TransactionResult> ret = new Action<TransactionResult>((result) =>
            {
                try
                {
                    // Parsing comes before the status checks, so a body that cannot be parsed, on
                    // any status, goes to the catch, which logs it and raises
                    // TransactionErrorEvent.
                    Dictionary<string, UserData> listResult = JsonConvert.DeserializeObject<Dictionary<string, UserData>>(result.Data, new UserDataConverter());
                    // A 409 body is merged too, so the cache takes the server's current values and
                    // versions and a later PUT sends that version.
                    if (result.Successful || result.StatusCode == 200 || result.StatusCode == 409)
                    {
                        foreach (string key in listResult.Keys)
                        {
                            _userData[key] = listResult[key];
                        }
                    }
                    if (!result.Successful && result.StatusCode != 200)
                    {
                        DebugLog.LogError("Request failed: [" + result.StatusCode + "] " + result.Data);
                        if (result.StatusCode == 409)
                        {
                            DebugLog.LogError("Invalid version or user data already exists for that key");
                        }
                    }
                }
                catch (Exception ex)
                {
                    DebugLog.LogError(string.Format("Error deserializing user data json: {0}", ex.Message));
                    Events.Instance.Raise<TransactionErrorEvent>(new TransactionErrorEvent("FetchUserData"));
                }

                // Runs after the merge, so the callback sees the updated cache.
                if (resultCallback != null)
                {
                    resultCallback(result);
                }
            });
            return ret;
        }
    }
}
