/*
 * Sends the game-data requests of a transaction manager: a HEAD round trip to the server's time
 * endpoint to check reachability, authenticated GETs for economy, storefront and version data, and
 * GETs of files kept in version-named folders on the asset host. FetchRemoteDataVersion stores the
 * game data version and then chains into FetchRemoteAssetBundleDataVersion. The two stored
 * versions later form the bucket paths used by FetchRemoteFile and by the asset bundle cache, so
 * they must be fetched before any bucket path is built.
 */
using System;
using OneSky;
using EvtaTix.Utilities;
using UnityEngine;

namespace EvtaTix.TransactionServer {
    public class GameDataTransactionManager : TransactionManager<GameDataTransactionManager> {
        public enum BundleType {
            BUILDABLE,
            IN_GAME,
            LOGIN_BONUS,
            LEVEL_REWARD,
            QUEST_REWARD,
            GUILD_REWARD,
            IN_APP_PURCHASE,
            DAILY_SPIN,
        }

        /// <summary>
        /// Relative paths appended to the game server base URL; the storefront path also gets '/'
        /// and an id.
        /// </summary>
        private static readonly string BUNDLES_URI = "economy/bundles";
        private static readonly string EXCHANGE_RATES_URI = "economy/exchangeRates";
        private static readonly string INVENTORY_TAGS_URI = "economy/items";
        private static readonly string STOREFRONT_URI = "storefront";
        private static readonly string TIME_URI = "time";
        
        /// <summary>
        /// Base URL of the asset host, resolved through server settings on each read. Version files
        /// sit directly under it, and versioned data sits in a subfolder named by the version.
        /// </summary>
        private static string ASSETS_BASE_URL
        {
            get { return EvtaTix.Constants.ServerSettings.Url("https://prod-assets.game.example/", "assets/"); }
        }
        /// <summary>
        /// Plain-text files at the asset root whose trimmed contents become the current version
        /// strings.
        /// </summary>
        private static readonly string GAME_DATA_VERSION_FILENAME = "currentDataVersion.bytes";
        private static readonly string ASSETBUNDLE_DATA_VERSION_FILENAME = "currentAssetBundleDataVersion.bytes";
        
        /// <summary>
        /// Set only by the fetch callbacks below and null until a fetch succeeds; the bucket path
        /// getters check for this.
        /// </summary>
        public string RemoteGameDataVersion { get; private set; }
        public string RemoteAssetBundleDataVersion { get; private set; }

        protected override string PersistentQueueKey => "GameData_";

        /** Checks whether the remote server can be reached. Calls errorCallback if there is clearly no connection or the server does not answer, otherwise successCallback. */
        public void AssertInternetReachability(Action successCallback, Action errorCallback) {
            // check the app's prediction of the internet state first
            var isReachable = SingletonGameObject<GameManager>.Instance.AssertInternetReachability(true);
            
            // Fails fast on the app's own connectivity estimate without any network call. The null
            // checks let callers omit either callback.
            if (!isReachable) {
                if (errorCallback != null) {
                    errorCallback();
                }
                return;
            }

            // use a round trip to see if we're actually connected (and if we can reach the remote server)
            FetchUpdatedServerTime((result) => {
                // it failed
                if (!result.Successful && errorCallback != null) {
                    // If the callback for the outcome that happened is null, no callback runs at
                    // all.
                    errorCallback();
                
                // it succeeded
                } else if (result.Successful && successCallback != null) {
                    successCallback();
                }
            });
        }
        
        public void FetchUpdatedServerTime(Action<TransactionResult> resultCallback = null) {
            // Uses a HEAD request, so the answer carries no body; AssertInternetReachability
            // relies only on its success flag.
            var url = TransactionManager<GameDataTransactionManager>.GAME_SERVER_BASE_URL + TIME_URI;
            ExecuteHTTPHead(url, resultCallback);
        }
        
        public void FetchAllBundles(Action<TransactionResult> resultCallback) {
            // When not authenticated, the method returns without calling resultCallback, so the
            // caller gets no result. The same holds for every authenticated fetch below.
            if (!AssertAuthenticated()) {
                return;
            }

            var url = TransactionManager<GameDataTransactionManager>.GAME_SERVER_BASE_URL + BUNDLES_URI;
            ExecuteHTTPGet(url, resultCallback);
        }
        
        public void FetchExchangeRates(Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }

            var url = TransactionManager<GameDataTransactionManager>.GAME_SERVER_BASE_URL + EXCHANGE_RATES_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        public void FetchItemsByTag(Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }

            var url = TransactionManager<GameDataTransactionManager>.GAME_SERVER_BASE_URL + INVENTORY_TAGS_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        public void FetchStorefrontDefinition(string storefrontId, Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }

            // storefrontId becomes the last path segment, e.g. id 'main' gives base URL +
            // 'storefront/main'.
            var url = TransactionManager<GameDataTransactionManager>.GAME_SERVER_BASE_URL + STOREFRONT_URI + "/" + storefrontId;
            ExecuteHTTPGet(url, resultCallback);
        }
            

        public void FetchRemoteDataVersion(Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }

            // The version file is read from the asset root, not from a versioned folder, because
            // this version is what names that folder.
            var dataVersionFilePath = ASSETS_BASE_URL
                                      + GAME_DATA_VERSION_FILENAME;

            ExecuteHTTPGet(dataVersionFilePath, (result) => {
                if (!result.Successful) {
                    // On failure the asset bundle version is not fetched, and the failed result
                    // goes straight to the caller.
                    resultCallback(result);
                    return;
                }

                // Trim strips surrounding whitespace and line breaks so the value can serve as a
                // path segment: a body of '42\n' gives the bucket path ASSETS_BASE_URL + '42/'.
                RemoteGameDataVersion = result.Data.Trim();

                // Records the version, the client build and their joined form as device properties
                // in analytics; build 100 with version 42 gives '100_42'.
                Cymetec.AnalyticsService.Instance.SetDeviceProperty("gamedataVersion", RemoteGameDataVersion);
                Cymetec.AnalyticsService.Instance.SetDeviceProperty("buildNumber", SingletonGameObject<GameManager>.Instance.ClientBuildNumber);
                Cymetec.AnalyticsService.Instance.SetDeviceProperty("buildNumber_gamedataVersion", SingletonGameObject<GameManager>.Instance.ClientBuildNumber + "_" + RemoteGameDataVersion);

                
                // The caller receives the asset bundle fetch result, so overall success means both
                // versions were read. If authentication fails at this point, the callback never
                // runs.
                FetchRemoteAssetBundleDataVersion((transactionResult) => {
                    resultCallback(transactionResult);
                });
            });
        }
        
        public void FetchRemoteAssetBundleDataVersion(Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }
            
            var dataVersionFilePath = ASSETS_BASE_URL
                                      + ASSETBUNDLE_DATA_VERSION_FILENAME;
            
            ExecuteHTTPGet(dataVersionFilePath, (result) => {
                // A failure here still calls resultCallback after logging the status code, and the
                // stored version keeps its previous value.
                if (result.Successful) {
                    RemoteAssetBundleDataVersion = result.Data.Trim();

                    Cymetec.AnalyticsService.Instance.SetDeviceProperty("assetBundledataVersion", RemoteAssetBundleDataVersion);
                } else {
                    DebugLog.LogError("Failed to fetch remote asset bundle data version: " + result.StatusCode);
                }
                resultCallback(result);
            });
        }

        public void FetchRemoteFile(string filename, string fileExtension, Action<TransactionResult> resultCallback) {
            if (!AssertAuthenticated()) {
                return;
            }

            // Builds ASSETS_BASE_URL + version + '/' + name + '.' + extension; 'items' and 'json'
            // under version 42 give '.../42/items.json'.
            var filePath = GetRemoteDataBucketPath() + filename + "." + fileExtension;

            ExecuteHTTPGet(filePath, resultCallback, null, false);
        }

        public string GetRemoteDataBucketPath() {
            // Without a fetched version it logs and returns '/', so a URL built on it is '/'
            // followed by the file name, outside any version folder.
            if (string.IsNullOrEmpty(RemoteGameDataVersion)) {
                DebugLog.LogError("Fatal error: trying to fetch remote file without having gotten version first");
                return "/";
            }
            return ASSETS_BASE_URL
                   + RemoteGameDataVersion
                   + "/";
        }
        
        public string GetRemoteAssetBundleDataBucketPath() {
            // The asset bundle cache uses this as the prefix of every manifest and bundle
            // download, with the same '/' fallback when the asset bundle version is missing.
            if (string.IsNullOrEmpty(RemoteAssetBundleDataVersion)) {
                DebugLog.LogError("Fatal error: trying to fetch remote asset bundle file without having gotten version first");
                return "/";
            }
            return ASSETS_BASE_URL
                   + RemoteAssetBundleDataVersion
                   + "/";
        }
    }
}
