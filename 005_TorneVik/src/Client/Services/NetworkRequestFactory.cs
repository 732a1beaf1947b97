/*
 * Builds a NetworkRequest for each server call the client makes, fixing its route, HTTP method,
 * body, priority and query parameters. Some routes are looked up by key in NetworkService.Routes;
 * others are literal or formatted path strings. Every public or internal method ends in one of two
 * protected CreateNetworkRequest helpers. The generic helper wraps the caller's typed callback so
 * the untyped Response from NetworkRequest is turned back into Response<T>. Nothing is sent here:
 * the caller receives the request object and schedules it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TorneVik.Common;
using TorneVik.Common.Gifting;
using TorneVik.Common.Modules.Buffs;

namespace TorneVik.Client.Services
{
    public class NetworkRequestFactory
    {
        protected static readonly ISerializer Serializer = CommonServiceFactory.GetService<ISerializer>();

        /// <summary>
        /// Most factory methods follow this shape: a route key, a method and a body, and a typed
        /// callback that gets the decoded reply.
        /// </summary>
        internal NetworkRequest AuthorizePusher(PusherAuthRequest request, Action<Response<PusherAuthResponse>> callback)
        {
            return CreateNetworkRequest<PusherAuthResponse>(NetworkService.Routes["pusher/authenticate"],
                                                            HttpMethod.Post,
                                                            request,
                                                            callback);
        }

        /// <summary>
        /// Same route as Login, but a GET with no body, so it only relies on whatever session the
        /// transport already carries.
        /// </summary>
        internal NetworkRequest AutoLogin(Action<Response<UserLoginResponse>> callback)
        {
            return CreateNetworkRequest<UserLoginResponse>(NetworkService.Routes["me/sessions"],
                                                           HttpMethod.Get,
                                                           null,
                                                           callback);
        }

        internal NetworkRequest Login(UserLoginRequest userLoginRequest, Action<Response<UserLoginResponse>> callback)
        {
            return CreateNetworkRequest<UserLoginResponse>(NetworkService.Routes["me/sessions"],
                                                           HttpMethod.Post,
                                                           userLoginRequest,
                                                           callback);
        }

        /// <summary>
        /// Uses Alone priority, the setting that SerializeRequest's warning names for requests that
        /// must not be batched.
        /// </summary>
        internal NetworkRequest MultipleAccountAutoLogin(Action<Response<AutoLoginResponse>> callback)
        {
            return CreateNetworkRequest<AutoLoginResponse>(NetworkService.Routes["me/sessions/autologin"],
                                                          HttpMethod.Get,
                                                          null,
                                                          callback,
                                                          NetworkRequestPriority.Alone);
        }

        /// <summary>
        /// The secret goes into the URL path, so Uri.EscapeDataString percent-encodes it: "a/b"
        /// becomes "a%2Fb" and stays one path segment. A null secret throws ArgumentNullException
        /// there.
        /// </summary>
        internal NetworkRequest GetRecoveryInfo(string secret, Action<Response<UserLoginResponse>> callback)
        {
            //route for getting account recovery info, takes a secret and returns account info
            return CreateNetworkRequest<UserLoginResponse>(string.Format("account-recovery-info/{0}", Uri.EscapeDataString(secret)),
                                                           HttpMethod.Get,
                                                           null,
                                                           callback);
        }

        internal NetworkRequest CreateAccount(UserCreateRequest userCreateRequest, Action<Response<UserLoginResponse>> callback)
        {
            return CreateNetworkRequest<UserLoginResponse>(NetworkService.Routes["users"],
                                                           HttpMethod.Post,
                                                           userCreateRequest,
                                                           callback);
        }
        /// <summary>
        /// Open is also an Alone request, so it is never batched with other calls.
        /// </summary>
        internal NetworkRequest Open(OpenRequest openRequest, Action<Response<OpenResponse>> callback)
        {
            return CreateNetworkRequest<OpenResponse>(NetworkService.Routes["device/open"],
                                                      HttpMethod.Post,
                                                      openRequest,
                                                      callback,
                                                      NetworkRequestPriority.Alone);
        }

        internal NetworkRequest Update(UserUpdateRequest userUpdateRequest, Action<Response<UserUpdateResponse>> callback)
        {
            return CreateNetworkRequest<UserUpdateResponse>(NetworkService.Routes["me/profile"],
                                                            HttpMethod.Put,
                                                            userUpdateRequest,
                                                            callback);
        }

        /// <summary>
        /// Overloads of Update are chosen by the body type, and each goes to a different route;
        /// this one and the next take an untyped Response callback, so they use the non-generic
        /// helper.
        /// </summary>
        internal NetworkRequest Update(GameCenterUpdateRequest updateRequest, Action<Response> callback)
        {
            return CreateNetworkRequest(NetworkService.Routes["me/profile/gamecenter"],
                                        HttpMethod.Post,
                                        updateRequest,
                                        callback);
        }

        internal NetworkRequest Update(GooglePlayGamesRequest request, Action<Response> callBack)
        {
            return CreateNetworkRequest(NetworkService.Routes["me/googleplaygames"],
                                        HttpMethod.Post,
                                        request,
                                        callBack);
        }

        internal NetworkRequest UpdatePicture(ImageUpload imageUpload, Action<Response<UserPicture>> callback)
        {
            return CreateNetworkRequest<UserPicture>(NetworkService.Routes["me/picture"],
                                                     HttpMethod.Put,
                                                     imageUpload,
                                                     callback);
        }

        /// <summary>
        /// DELETE with no body; the same route as UpdatePicture, told apart only by the HTTP
        /// method.
        /// </summary>
        internal NetworkRequest RemovePicture(Action<Response> callback)
        {
            return CreateNetworkRequest(NetworkService.Routes["me/picture"],
                                        HttpMethod.Delete,
                                        null,
                                        callback);
        }

        /// <summary>
        /// These inventory calls let the caller choose priority, with High as the default, unlike
        /// most methods here.
        /// </summary>
        internal NetworkRequest AdjustInventory(CommodityCreditRequest request, Action<Response<InventoryGetResponse>> callBack, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            return CreateNetworkRequest<InventoryGetResponse>(NetworkService.Routes["inventory/adjust"],
                                                           HttpMethod.Post,
                                                           request,
                                                           callBack,
                                                           priority);
        }

        internal NetworkRequest UpdateInventory(Action<Response<InventoryResponse>> callBack, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            return CreateNetworkRequest<InventoryResponse>(NetworkService.Routes["inventory/me/inventory"],
                                                           HttpMethod.Get,
                                                           null,
                                                           callBack,
                                                           priority);
        }

        internal NetworkRequest AllPossibleInventory(Action<Response<GetAllPossibleInventoryResponse>> callBack, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            return CreateNetworkRequest<GetAllPossibleInventoryResponse>(NetworkService.Routes["inventory/all-possible-inventory"],
                HttpMethod.Get,
                null,
                callBack,
                priority);
        }

        /// <summary>
        /// Unlike GetBuffsManifest, version is always added, so a null version still yields a
        /// "version" key with a null value.
        /// </summary>
        internal NetworkRequest CommodityManifest<T>(string version, Action<Response<CommodityManifestResponse<T>>> callBack, NetworkRequestPriority priority = NetworkRequestPriority.High)
            where T : CommodityDto
        {
            var parms = new Dictionary<string, string>
                                {
                                 {"version", version}
                                };

            return CreateNetworkRequest<CommodityManifestResponse<T>>(NetworkService.Routes["commodities/manifest"],
                HttpMethod.Get,
                null,
                callBack,
                priority,
                null,
                parms);
        }

        /// <summary>
        /// Query parameters are built only when there is something to send; with both inputs null
        /// the request carries none. The route embeds formFactor and fidelity through their
        /// ToString text.
        /// </summary>
        public NetworkRequest GetContentList(FormFactor formFactor, FidelityType fidelity, string version, Action<Response<GetContentResponse>> callback)
        {
            Dictionary<string, string> queryParams = null;
            if (version != null || DeviceInfo.Instance.PlatformStoreOverrideForDownloadableContent != null)
            {
                queryParams = new Dictionary<string, string>();

                if (version != null)
                {
                    queryParams["version"] = version;
                }

                if (DeviceInfo.Instance.PlatformStoreOverrideForDownloadableContent != null)
                {
                    // The override is an enum stored as nullable, so it is sent as its integer
                    // value: an underlying value of 3 gives c_store=3.
                    queryParams["c_store"] = ((int)DeviceInfo.Instance.PlatformStoreOverrideForDownloadableContent).ToString();
                }
            }

            return CreateNetworkRequest<GetContentResponse>(string.Format("content/{0}/{1}", formFactor, fidelity),
                HttpMethod.Get,
                null,
                callback,
                NetworkRequestPriority.Alone,
                null,
                queryParams);
        }

        /// <summary>
        /// A null version sends no query string at all, not an empty version parameter.
        /// </summary>
        public NetworkRequest GetBuffsManifest(string version, Action<Response<BuffsManifest>> callback)
        {
            Dictionary<string, string> parms = null;
            if (version != null)
            {
                parms = new Dictionary<string, string>
                                {
                                 {"version", version}
                                };
            }
            return CreateNetworkRequest<BuffsManifest>("buffs/manifest", HttpMethod.Get,
                    null, callback,
                    NetworkRequestPriority.High, null, parms);
        }

        public NetworkRequest GetUserActiveBuffs(Action<Response<List<UserBuffDto>>> callback)
        {
            return CreateNetworkRequest<List<UserBuffDto>>("buffs/me/active", HttpMethod.Get,
                    null, callback,
                    NetworkRequestPriority.High, null, null);
        }

        public NetworkRequest GetFacebookGiftingCooldowns(Action<Response<FacebookGiftingCooldownResponse>> callback)
        {
            return CreateNetworkRequest<FacebookGiftingCooldownResponse>("me/facebook-gifting/cooldowns", HttpMethod.Get,
                null, callback,
                NetworkRequestPriority.High, null, null);
        }

        public NetworkRequest SendFacebookGift(FacebookGiftingSendRequest request, Action<Response<FacebookGiftingCooldownResponse>> callback)
        {
            return CreateNetworkRequest<FacebookGiftingCooldownResponse>("me/facebook-gifting", HttpMethod.Post,
                request, callback,
                NetworkRequestPriority.High, null, null);
        }

        public NetworkRequest TorneVikPurchase(PurchaseRequest request, Action<Response<PurchaseResponse>> callback)
        {
            return CreateNetworkRequest<PurchaseResponse>("store/purchase", HttpMethod.Post,
                request, callback,
                NetworkRequestPriority.High, null, null);
        }

        /// <summary>
        /// Builds the PurchaseRequest itself from only a listing name and posts it to a separate
        /// internal route.
        /// </summary>
        public NetworkRequest TorneVikPurchaseInternal(string storeListingName, Action<Response<PurchaseResponse>> callback)
        {
            PurchaseRequest request = new PurchaseRequest()
            {
                StoreListingName = storeListingName,
                StoreReceiptData = "_",
                StoreReceiptSignature = "_"
            };
            return CreateNetworkRequest<PurchaseResponse>("store/internal/purchase", HttpMethod.Post,
                request, callback,
                NetworkRequestPriority.High, null, null);
        }

        /// <summary>
        /// Non-generic helper: passes every argument straight to the NetworkRequest constructor, so
        /// the callback gets the untyped Response.
        /// </summary>
        protected static NetworkRequest CreateNetworkRequest(string methodName,
                                                       HttpMethod method,
                                                       TorneVik.Common.Request request,
                                                       Action<Response> callback,
                                                       NetworkRequestPriority priority = NetworkRequestPriority.High,
                                                       Dictionary<string, string> headers = null,
                                                       Dictionary<string, string> queryParams = null,
                                                       bool obfuscated = false)
        {
            return new NetworkRequest(methodName, callback, method, request, priority, headers, queryParams, obfuscated);
        }

        /// <summary>
        /// Generic helper that adapts a Response&lt;T&gt; callback to the Action&lt;Response&gt;
        /// that NetworkRequest stores. When the caller's callback is null, the adapter does
        /// nothing.
        /// </summary>
        protected static NetworkRequest CreateNetworkRequest<T>(string methodName,
                                                          HttpMethod method,
                                                          TorneVik.Common.Request request,
                                                          Action<Response<T>> callback,
                                                          NetworkRequestPriority priority = NetworkRequestPriority.High,
                                                          Dictionary<string, string> headers = null,
                                                          Dictionary<string, string> queryParams = null,
                                                          bool obfuscated = false)
            where T : new()
        {
            return new NetworkRequest<T>(methodName, (obj) =>
            {
                if (callback != null)
                {
                    // When the reply really is a Response<T>, it is passed through. Otherwise an
                    // Error on it is rebuilt as Response.Failure<T>. A non-typed reply without an
                    // Error leaves typedResponse null, and the callback receives null.
                    var typedResponse = obj as Response<T>;
                    if (typedResponse == null)
                    {
                        var response = obj;
                        if (response?.Error != null)
                        {
                            typedResponse = Response.Failure<T>(response.Error);
                        }
                    }

                    callback(typedResponse);
                }
            }, method, request, priority, headers, queryParams, obfuscated);
        }

        /// <summary>
        /// Only the first element of each override list is sent, under the property's own name as
        /// the key; an empty or null list adds nothing. The version key is always present.
        /// </summary>
        public NetworkRequest GetStore(string version, StoreListRequest request, Action<Response<StoreResponseDto>> callback)
        {
            var parms = new Dictionary<string, string>
                                {
                                 {"version", version}
                                };

            if (!request.StoreFrontMappingOverrides.IsNullOrEmpty())
            {
                parms.Add(nameof(StoreListRequest.StoreFrontMappingOverrides), request.StoreFrontMappingOverrides[0]);
            }
            if (!request.TargetedScheduledStoreFronts.IsNullOrEmpty())
            {
                parms.Add(nameof(StoreListRequest.TargetedScheduledStoreFronts), request.TargetedScheduledStoreFronts[0]);
            }

            return CreateNetworkRequest<StoreResponseDto>("store",
                HttpMethod.Get,
                null,
                callback,
                priority: NetworkRequestPriority.Alone,
                queryParams: parms);
        }

        /// <summary>
        /// Like GetStore, this uses Alone priority and always sends version, even when
        /// existingVersion is null.
        /// </summary>
        public NetworkRequest GetTorneVikProductsIds(string existingVersion, Action<Response<ProductIdsResponseDto>> callback)
        {
            return CreateNetworkRequest<ProductIdsResponseDto>("store/productids",
                HttpMethod.Get,
                null,
                callback,
                priority: NetworkRequestPriority.Alone,
                queryParams: new Dictionary<string, string>
                {
                    {
                        "version", existingVersion
                    }
                });
        }

        #region Features API

        internal NetworkRequest RefreshFeatures(Action<Response<FeatureManifestResponse>> callback)
        {
            // Invariant culture keeps the id free of culture-specific digit formatting; when
            // nobody is logged in, "-1" is sent in its place.
            var userId = UserService.Instance.IsLoggedIn ? UserService.Instance.User.Id.ToString(CultureInfo.InvariantCulture) : "-1";

            var request = CreateNetworkRequest<FeatureManifestResponse>(NetworkService.Routes["config/features"],
                HttpMethod.Get,
                null,
                callback,
                queryParams: new Dictionary<string, string>
                {
                    { "sessionTokenUserId", userId }
                });

            return request;
        }

        #endregion
        #region Debug Menu

        /// <summary>
        /// The optional channel becomes the only query parameter; with no channel the request has
        /// no query string.
        /// </summary>
        internal NetworkRequest TestServerEvent(Action<Response> callBack, string channel = null, NetworkRequestPriority priority = NetworkRequestPriority.High)
        {
            Dictionary<string, string> queryParams = null;

            if (channel != null)
            {
                queryParams = new Dictionary<string, string>
                                {
                                 {"channel", channel}
                                };
            }

            return CreateNetworkRequest(NetworkService.Routes["debug-menu/test-server-event"],
                HttpMethod.Post,
                new ImageUpload { ImageStream = new byte[] { 1, 2, 3 } },
                callBack,
                priority,
                queryParams: queryParams);
        }

        #endregion
    }
}
