/*
 * Keeps the client's record of the current device user and sends every account operation as a
 * queued network request built by the request factory. The login and create variants check their
 * input, set StartedLogin and queue a request. Their replies go to HandleUserLoginResponse, which
 * logs out any current user and then calls OnUserLoggedIn to set User, cache it, rebuild the
 * default query parameters and raise a logged-in event. The attach methods first try to log in
 * with a third-party credential, so a credential already tied to another account can offer a
 * switch; otherwise they update the current account. The update paths change the in-memory User
 * only on success, then call UserInfoUpdated to re-cache it and raise an event. Initialize fills
 * User from its argument or from the cache and should finish before anything reads User or
 * IsLoggedIn.
 */
using System;
using JetBrains.Annotations;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    public sealed class UserService : Singleton<UserService>
    {
        /// <summary>
        /// Fetched once in the constructor; every request this class queues is built through this
        /// factory.
        /// </summary>
        private readonly NetworkRequestFactory _networkRequestFactory;

        public UserService()
        {
            _networkRequestFactory = CommonServiceFactory.GetService<NetworkRequestFactory>();
            // The handler stays registered for the life of the service. If a user is loaded, it
            // copies the new pictures onto User, re-caches the user and raises the info-updated
            // event. If User is null, the event is ignored.
            DomainEvents.RegisterDomainEventHandler<UserPictureUpdatedEvent>(data =>
            {
                if (User != null)
                {
                    User.UserPicture = data.Pictures;
                    UserInfoUpdated(User);
                }
            });
        }

        /// <summary>
        /// A null value means nobody is logged in, and IsLoggedIn tests only this. Initialize and
        /// OnUserLoggedIn set it, and Logout clears it.
        /// </summary>
        public DeviceUserDto User { get; private set; }

        /// <summary>
        /// Set by the private Login and Create before they queue a request. The auto-login paths
        /// read it when their replies arrive, so a late auto-login result cannot replace a login
        /// the user started by hand. HandleUserLoginResponse, OnUserLoggedIn and Logout clear it.
        /// </summary>
        private bool StartedLogin { get; set; }

        /// <summary>
        /// With an initial user, this stores, caches and applies it, then invokes the callback
        /// before returning. Without one, User becomes whatever the asynchronous cache read
        /// returns.
        /// </summary>
        internal void Initialize([CanBeNull] DeviceUserDto initialUser, [CanBeNull] Action callback)
        {
            if (initialUser != null)
            {
                User = initialUser;
                DiskBasedCache.Set(CacheKey.UserKey, initialUser);
                NetworkService.BuildDefaultQueryParameters(initialUser);
                callback?.Invoke();
            }
            else
            {
                // The callback runs only when the cache read completes, so callers should wait for
                // it before trusting User or IsLoggedIn.
                DiskBasedCache.GetAsync<DeviceUserDto>(CacheKey.UserKey, user =>
                {
                    User = user;
                    NetworkService.BuildDefaultQueryParameters(user);
                    callback?.Invoke();
                });
            }
        }

        public bool IsLoggedIn
        {
            get { return User != null; }
        }

        /// <summary>
        /// Only fetches a candidate login; nothing is applied here. The caller passes the result to
        /// AutoLogin.
        /// </summary>
        public void AttemptAutoLogin([NotNull] Action<UserLoginResponse, Error> callback)
        {
            // Runs before the callback null check, so a logged-in state throws
            // InvalidOperationException even when the callback is null.
            EnsureUserNotAlreadyLoggedIn(true);
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
            NetworkService.QueueNetworkRequest
            (
                _networkRequestFactory.AutoLogin
                (
                    response =>
                    {
                        // StartedLogin is read when the reply arrives, not when the request is
                        // queued. A manual login started in between turns a successful reply into
                        // Errors.Autologin.Aborted with null data.
                        if (StartedLogin == false)
                        {
                            callback(response.Data, response.Error);
                        }
                        else
                        {
                            callback(null, Errors.Autologin.Aborted);
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Unlike AttemptAutoLogin, there is no logged-in check here, so this can be called while a
        /// user is logged in.
        /// </summary>
        public void AttemptMultipleAccountAutoLogin([NotNull] Action<AutoLoginResponse, Error> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }
            NetworkService.QueueNetworkRequest
            (
                _networkRequestFactory.MultipleAccountAutoLogin
                (
                    response =>
                    {
                        if (StartedLogin == false)
                        {
                            callback(response.Data, response.Error);
                        }
                        else
                        {
                            callback(null, Errors.Autologin.Aborted);
                        }
                    }
                )
            );
        }

        /// <summary>
        /// The result is applied only if no manual login is in flight. The callback then gets null.
        /// If a manual login has started, nothing is applied and the callback gets Aborted. No
        /// logged-in check or Logout happens on this path.
        /// </summary>
        public void AutoLogin([NotNull] UserLoginResponse userLoginResponse, [CanBeNull] Action<Error> callback)
        {
            if (userLoginResponse == null)
            {
                throw new ArgumentNullException("userLoginResponse");
            }
            if (StartedLogin == false)
            {
                OnUserLoggedIn(userLoginResponse);
            }
            callback?.Invoke(StartedLogin ? Errors.Autologin.Aborted : null);
        }

        /// <summary>
        /// Empty strings are rejected the same way as null, with ArgumentNullException.
        /// </summary>
        public void Login([NotNull] string email, [NotNull] string password, [CanBeNull] Action<Error> callback)
        {
            if (String.IsNullOrEmpty(email))
            {
                throw new ArgumentNullException("email");
            }
            if (String.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password");
            }
            Login(new UserLoginRequest { Email = email, Password = password }, callback);
        }

        public void Login(SsoType ssoType, [NotNull] string ssoToken, [CanBeNull] Action<Error> callback)
        {
            if (String.IsNullOrEmpty(ssoToken))
            {
                throw new ArgumentNullException("ssoToken");
            }
            Login(new UserLoginRequest { SsoType = ssoType, SsoToken = ssoToken }, callback);
        }

        public void Login([NotNull] GameCenterAuthRequest gameCenterAuthRequest, [CanBeNull] Action<Error> callback)
        {
            if (gameCenterAuthRequest == null)
            {
                throw new ArgumentNullException("gameCenterAuthRequest");
            }
            Login(new UserLoginRequest { GameCenterAuthRequest = gameCenterAuthRequest }, callback);
        }

        /// <summary>
        /// On success the current user is logged out before HandleUserLoginResponse applies the
        /// recovered one. On failure the current user stays and the error goes to the callback.
        /// This path does not set StartedLogin.
        /// </summary>
        public void RecoverAccount([NotNull] string secret, [CanBeNull] Action<Error> callback)
        {
            NetworkService.QueueNetworkRequest
            (
                _networkRequestFactory.GetRecoveryInfo
                (
                    secret,
                    response =>
                    {
                        if (response.IsSuccess)
                        {
                            Logout();
                        }
                        HandleUserLoginResponse(response, callback);
                    }
                )
            );
        }

        /// <summary>
        /// Passing false for ensureUserNotAlreadyLoggedIn lets a logged-in guest be replaced, as
        /// UpdateEmail does. A logged-in non-guest still makes EnsureUserNotAlreadyLoggedIn throw.
        /// </summary>
        private void Login([NotNull] UserLoginRequest userLoginRequest, [CanBeNull] Action<Error> callback, bool ensureUserNotAlreadyLoggedIn = true)
        {
            StartedLogin = true;
            EnsureUserNotAlreadyLoggedIn(ensureUserNotAlreadyLoggedIn);

            NetworkService.QueueNetworkRequest
            (
                _networkRequestFactory.Login
                (
                    userLoginRequest,
                    response => HandleUserLoginResponse(response, callback)
                )
            );
        }

        /// <summary>
        /// Sends a create request that carries no credentials, only the name settings applied by
        /// the private Create.
        /// </summary>
        public void Create([CanBeNull] Action<Error> callback, string name = null)
        {
            Create(new UserCreateRequest(), name, callback);
        }

        public void Create([NotNull] string email, [NotNull] string password, [CanBeNull] Action<Error> callback, string name = null)
        {
            if (String.IsNullOrEmpty(email))
            {
                throw new ArgumentNullException("email");
            }
            if (String.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password");
            }
            Create(new UserCreateRequest { Email = email, Password = password }, name, callback);
        }

        public void Create(SsoType ssoType, [NotNull] string ssoToken, [CanBeNull] Action<Error> callback, string name = null)
        {
            if (String.IsNullOrEmpty(ssoToken))
            {
                throw new ArgumentNullException("ssoToken");
            }
            Create(new UserCreateRequest { SsoType = ssoType, SsoToken = ssoToken }, name, callback);
        }

        public void Create([NotNull] GameCenterAuthRequest gameCenterAuthRequest, [CanBeNull] Action<Error> callback, string name = null)
        {
            if (gameCenterAuthRequest == null)
            {
                throw new ArgumentNullException("gameCenterAuthRequest");
            }
            // The Game Center player name becomes DisplayName. The separate name argument still
            // decides Name and AutoGenerateName.
            Create(new UserCreateRequest { GameCenterAuthRequest = gameCenterAuthRequest, DisplayName = gameCenterAuthRequest.PlayerName }, name, callback);
        }

        private void Create([NotNull] UserCreateRequest createRequest, string name, Action<Error> callback)
        {
            StartedLogin = true;
            // A null or empty name asks the server to generate one. For example, name "" gives
            // AutoGenerateName true and Name "".
            createRequest.AutoGenerateName = String.IsNullOrEmpty(name);
            createRequest.Name = name;
            EnsureUserNotAlreadyLoggedIn(true);

            NetworkService.QueueNetworkRequest(_networkRequestFactory.CreateAccount(createRequest, response => HandleUserLoginResponse(response, callback)));
        }

        /// <summary>
        /// First tries to create an account for the email with a random GUID password. If the email
        /// is already in use, it asks the caller for the real password through passwordCallBack and
        /// logs in with it. Success and every other error go straight to the callback.
        /// </summary>
        public void LoginOrCreate([NotNull] string email, [NotNull] Action<Action<string>> passwordCallBack, [CanBeNull] Action<Error> callback)
        {
            if (passwordCallBack == null)
            {
                throw new ArgumentNullException("passwordCallBack");
            }

            // This Create overload throws if a user is logged in, so the whole flow needs a
            // logged-out state. It also rejects an empty email before anything is queued.
            Create(email, Guid.NewGuid().ToString(), error =>
            {
                if (error != null && error.ErrorCode == Errors.Users.EmailInUse.ErrorCode)
                {
                    // The caller answers by invoking the action it is handed. If that never
                    // happens, the callback never fires.
                    passwordCallBack(password => { Login(email, password, callback); });
                }
                else
                {
                    callback?.Invoke(error);
                }
            });
        }

        /// <summary>
        /// The order is the reverse of the email variant: it logs in first and creates an account
        /// only when the token has no account.
        /// </summary>
        public void LoginOrCreate(SsoType ssoType, [NotNull] string ssoToken, [CanBeNull] Action<Error> callback)
        {
            Login(ssoType, ssoToken, error =>
            {
                if (error != null && error.ErrorCode == Errors.Sessions.SsoTokenHasNoAccount.ErrorCode)
                {
                    Create(ssoType, ssoToken, callback);
                }
                else
                {
                    callback?.Invoke(error);
                }
            });
        }

        /// <summary>
        /// Creation happens only on GameCenterPlayerIdHasNoAccount. Any other error, or success,
        /// goes to the callback unchanged.
        /// </summary>
        public void LoginOrCreate([NotNull] GameCenterAuthRequest gameCenterAuthRequest, [CanBeNull] Action<Error> callback, string name = null)
        {
            Login(gameCenterAuthRequest, error =>
            {
                if (error != null && error.ErrorCode == Errors.Sessions.GameCenterPlayerIdHasNoAccount.ErrorCode)
                {
                    Create(gameCenterAuthRequest, callback, name);
                }
                else
                {
                    callback?.Invoke(error);
                }
            });
        }

        /// <summary>
        /// If the email belongs to another account and passwordCallBack is given, the caller's
        /// password is used to log into that account, replacing a guest user. A non-guest user
        /// makes Login throw. With no passwordCallBack, EmailInUse is passed to the callback.
        /// </summary>
        public void UpdateEmail([NotNull] string email, [CanBeNull] Action<Action<string>> passwordCallBack, [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();
            if (String.IsNullOrEmpty(email))
            {
                throw new ArgumentNullException("email");
            }

            Update(new UserUpdateRequest { Email = email }, error =>
            {
                if (error != null && error.ErrorCode == Errors.Users.EmailInUse.ErrorCode && passwordCallBack != null)
                {
                    passwordCallBack(password => { Login(new UserLoginRequest { Email = email, Password = password }, callback, false); });
                }
                else
                {
                    callback?.Invoke(error);
                }
            });
        }

        /// <summary>
        /// The Login request is queued directly, not through the private Login, so StartedLogin is
        /// not set and the not-logged-in check does not apply. A logged-in user is required
        /// instead. The given ssoType is used as-is.
        /// </summary>
        public void AttachGooglePlayEmail([NotNull] string googleAccessToken, [NotNull] string email, SsoType ssoType, [NotNull] Action<UserLoginResponse, Action<bool>> userFoundCallback,
            [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();
            if (string.IsNullOrEmpty(googleAccessToken))
            {
                throw new ArgumentNullException("googleAccessToken");
            }

            if (String.IsNullOrEmpty(email))
            {
                throw new ArgumentNullException("email");
            }

            if (userFoundCallback == null)
            {
                throw new ArgumentNullException("userFoundCallback");
            }

            UserLoginRequest request = new UserLoginRequest { SsoType = ssoType, SsoToken = googleAccessToken };
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Login(request, response =>
            {
                // User.Id is read when the reply arrives. A success for the same account falls to
                // the final branch and passes on response.Error.
                if (response.IsSuccess && response.Data.Id != User.Id)
                {
                    // The caller decides whether to switch. Switching replaces the current user
                    // through HandleUserLoginResponse, and declining reports
                    // UserCancelledOperation.
                    userFoundCallback(response.Data, shouldSwitch =>
                    {
                        if (shouldSwitch)
                        {
                            HandleUserLoginResponse(response, callback);
                        }
                        else
                        {
                            callback?.Invoke(Errors.General.UserCancelledOperation);
                        }
                    });
                }
                else if (!response.IsSuccess && response.Error.ErrorCode == Errors.Sessions.SsoTokenHasNoAccount.ErrorCode)
                {
                    // The token has no account, so the email is attached to the current user
                    // instead. Without a password callback, an EmailInUse error from there reaches
                    // the callback directly.
                    UpdateEmail(email, null, callback);
                }
                else
                {
                    callback?.Invoke(response.Error);
                }
            }));
        }

        /// <summary>
        /// This follows the same pattern with SsoType.GooglePlayGame fixed. When the token has no
        /// account, only noAccountCallback is invoked and callback is not.
        /// </summary>
        public void AttachGooglePlay([NotNull] string googleAccessToken, [NotNull] Action<UserLoginResponse, Action<bool>> userFoundCallback,
            [NotNull] Action noAccountCallback, [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();
            if (String.IsNullOrEmpty(googleAccessToken))
            {
                throw new ArgumentNullException("googleAccessToken");
            }

            if (userFoundCallback == null)
            {
                throw new ArgumentNullException("userFoundCallback");
            }

            if (noAccountCallback == null)
            {
                throw new ArgumentNullException("noAccountCallback");
            }
            UserLoginRequest request = new UserLoginRequest { SsoType = SsoType.GooglePlayGame, SsoToken = googleAccessToken };

            NetworkService.QueueNetworkRequest(_networkRequestFactory.Login(request, response =>
            {
                if (response.IsSuccess && response.Data.Id != User.Id)
                {
                    userFoundCallback(response.Data, shouldSwitch =>
                    {
                        if (shouldSwitch)
                        {
                            HandleUserLoginResponse(response, callback);
                        }
                        else
                        {
                            callback?.Invoke(Errors.General.UserCancelledOperation);
                        }
                    });
                }
                else if (!response.IsSuccess && response.Error.ErrorCode == Errors.Sessions.SsoTokenHasNoAccount.ErrorCode)
                {
                    noAccountCallback?.Invoke();
                }
                else
                {
                    callback?.Invoke(response.Error);
                }
            }));
        }

        /// <summary>
        /// When the token has no account, the token and timeline flag are sent as an update to the
        /// current user. On success that update clears IsGuest.
        /// </summary>
        public void AttachFacebookAccessToken([NotNull] string facebookAccessToken, bool facebookTimelineEnabled,
            [NotNull] Action<UserLoginResponse, Action<bool>> userFoundCallback, [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();

            if (string.IsNullOrEmpty(facebookAccessToken))
            {
                throw new ArgumentNullException("facebookAccessToken");
            }

            if (userFoundCallback == null)
            {
                throw new ArgumentNullException("userFoundCallback");
            }

            UserLoginRequest request = new UserLoginRequest { SsoType = SsoType.Facebook, SsoToken = facebookAccessToken };
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Login(request, response =>
            {
                if (response.IsSuccess && response.Data.Id != User.Id)
                {
                    userFoundCallback(response.Data, shouldSwitch =>
                    {
                        if (shouldSwitch)
                        {
                            HandleUserLoginResponse(response, callback);
                        }
                        else
                        {
                            callback?.Invoke(Errors.General.UserCancelledOperation);
                        }
                    });
                }
                else if (!response.IsSuccess && response.Error.ErrorCode == Errors.Sessions.SsoTokenHasNoAccount.ErrorCode)
                {
                    Update(new UserUpdateRequest { FacebookAccessToken = facebookAccessToken, FacebookTimelineEnabled = facebookTimelineEnabled }, callback);
                }
                else
                {
                    callback?.Invoke(response.Error);
                }
            }));
        }

        /// <summary>
        /// This variant tests GameCenterPlayerIdHasNoAccount rather than the SSO error. In that
        /// case it records the player id on the current account through the Game Center update.
        /// </summary>
        public void AttachGameCenter([NotNull] GameCenterAuthRequest gameCenterAuthRequest,
            [NotNull] Action<UserLoginResponse, Action<bool>> userFoundCallback, [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();

            if (gameCenterAuthRequest == null)
            {
                throw new ArgumentNullException("gameCenterAuthRequest");
            }

            if (userFoundCallback == null)
            {
                throw new ArgumentNullException("userFoundCallback");
            }

            UserLoginRequest request = new UserLoginRequest { GameCenterAuthRequest = gameCenterAuthRequest };
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Login(request, response =>
            {
                if (response.IsSuccess && response.Data.Id != User.Id)
                {
                    userFoundCallback(response.Data, shouldSwitch =>
                    {
                        if (shouldSwitch)
                        {
                            HandleUserLoginResponse(response, callback);
                        }
                        else
                        {
                            callback?.Invoke(Errors.General.UserCancelledOperation);
                        }
                    });
                }
                else if (!response.IsSuccess && response.Error.ErrorCode == Errors.Sessions.GameCenterPlayerIdHasNoAccount.ErrorCode)
                {
                    Update(new GameCenterUpdateRequest { PlayerId = gameCenterAuthRequest.PlayerId, PlayerName = gameCenterAuthRequest.PlayerName }, callback);
                }
                else
                {
                    callback?.Invoke(response.Error);
                }
            }));
        }

        /// <summary>
        /// Forwards with presenceEnabled set to null, so presence is never changed through this
        /// overload.
        /// </summary>
        public void Update([CanBeNull] string name, [CanBeNull] string displayName, [CanBeNull] string password, [CanBeNull] bool? promotedBuddiesEnabled, [CanBeNull] Action<Error> callback)
        {
            Update(name, displayName, password, promotedBuddiesEnabled, null, callback);
        }

        /// <summary>
        /// Only non-null flags and non-empty strings go into the request. If none do, nothing is
        /// sent and the callback gets null at once. For example, Update(null, "", null, true, null,
        /// cb) sends only PromotedBuddiesEnabled.
        /// </summary>
        public void Update([CanBeNull] string name, [CanBeNull] string displayName, [CanBeNull] string password, [CanBeNull] bool? promotedBuddiesEnabled, [CanBeNull] bool? presenceEnabled,
            [CanBeNull] Action<Error> callback)
        {
            RequiresUserLoggedIn();

            bool shouldUpdate = false;
            var updateRequest = new UserUpdateRequest();
            if (promotedBuddiesEnabled != null)
            {
                updateRequest.PromotedBuddiesEnabled = promotedBuddiesEnabled;
                shouldUpdate = true;
            }
            if (presenceEnabled != null)
            {
                updateRequest.PresenceEnabled = presenceEnabled;
                shouldUpdate = true;
            }
            if (!String.IsNullOrEmpty(name))
            {
                updateRequest.Name = name;
                shouldUpdate = true;
            }
            if (!String.IsNullOrEmpty(displayName))
            {
                updateRequest.DisplayName = displayName;
                shouldUpdate = true;
            }
            if (!String.IsNullOrEmpty(password))
            {
                updateRequest.Password = password;
                shouldUpdate = true;
            }
            if (shouldUpdate)
            {
                Update(updateRequest, callback);
            }
            else
            {
                callback?.Invoke(null);
            }
        }

        /// <summary>
        /// On success, stores the player id on the local user and re-caches it. The error, or null,
        /// is passed to the callback either way.
        /// </summary>
        private void Update(GameCenterUpdateRequest request, Action<Error> callback)
        {
            RequiresUserLoggedIn();
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Update(request, response =>
            {
                if (response.IsSuccess)
                {
                    User.GameCenterUserId = request.PlayerId;
                    UserInfoUpdated(User);
                }
                callback?.Invoke(response.Error);
            }));
        }

        /// <summary>
        /// Needs no logged-in user and changes no local state; it only relays the reply's error.
        /// </summary>
        public void Update(GooglePlayGamesRequest request, Action<Error> callback)
        {
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Update(request, response => { callback?.Invoke(response.Error); }));
        }

        /// <summary>
        /// On success, copies onto User only the fields that were set and differ from the stored
        /// values. A new email or a Facebook token also clears IsGuest. Password and the flags are
        /// not mirrored locally. The callback always gets response.Error.
        /// </summary>
        private void Update(UserUpdateRequest updateRequest, Action<Error> callback)
        {
            RequiresUserLoggedIn();
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Update(updateRequest, response =>
            {
                if (response.IsSuccess)
                {
                    bool shouldUpdate = false;
                    if (!String.IsNullOrEmpty(updateRequest.Name) && updateRequest.Name != User.Name)
                    {
                        User.Name = updateRequest.Name;
                        shouldUpdate = true;
                    }
                    if (!String.IsNullOrEmpty(updateRequest.DisplayName) && updateRequest.DisplayName != User.DisplayName)
                    {
                        User.DisplayName = updateRequest.DisplayName;
                        shouldUpdate = true;
                    }
                    if (!String.IsNullOrEmpty(updateRequest.Email) && updateRequest.Email != User.Email)
                    {
                        User.Email = updateRequest.Email;
                        User.IsGuest = false;
                        shouldUpdate = true;
                    }
                    if (!String.IsNullOrEmpty(updateRequest.FacebookAccessToken))
                    {
                        User.IsGuest = false;
                        shouldUpdate = true;
                    }
                    if (shouldUpdate)
                    {
                        UserInfoUpdated(User);
                    }
                    // Any null in the chain yields a null count, and null > 0 is false, so no
                    // award event is raised.
                    if (response.Data?.FacebookConnectInventives?.Adjustments?.Count > 0)
                    {
                        DomainEvents.Raise(new UserReceivedFacebookConnectAwardsEvent(response.Data.FacebookConnectInventives.Adjustments));
                    }
                }
                callback?.Invoke(response.Error);
            }));
        }

        /// <summary>
        /// Does not touch User. In this class User.UserPicture changes only through the
        /// picture-updated event handler, RemovePicture and Open.
        /// </summary>
        public void UpdatePicture(byte[] imageData, [CanBeNull] Action<Error> callback = null)
        {
            RequiresUserLoggedIn();

            NetworkService.QueueNetworkRequest(_networkRequestFactory.UpdatePicture(new ImageUpload { ImageStream = imageData }, response => { callback?.Invoke(response.Error); }));
        }

        public void RemovePicture([CanBeNull] Action<Error> callback = null)
        {
            RequiresUserLoggedIn();

            NetworkService.QueueNetworkRequest(_networkRequestFactory.RemovePicture(response =>
            {
                if (response.IsSuccess)
                {
                    User.UserPicture = null;
                    UserInfoUpdated(User);
                }
                callback?.Invoke(response.Error);
            }));
        }

        /// <summary>
        /// Writes the cache before raising the event, so the stored copy already matches when
        /// handlers run.
        /// </summary>
        private static void UserInfoUpdated(DeviceUserDto user)
        {
            DiskBasedCache.Set(CacheKey.UserKey, user);
            DomainEvents.Raise(new UserInfoUpdatedEvent(user));
        }

        /// <summary>
        /// On success, copies the picture from the response, raises AppOpenEvent and returns the
        /// data. Any failure, including a null response, is reported as SerializationError rather
        /// than the server's own error.
        /// </summary>
        public void Open([CanBeNull] string pushToken, [CanBeNull] string facebookAccessToken, [CanBeNull] Action<OpenResponse, Error> callback)
        {
            RequiresUserLoggedIn();

            OpenRequest openRequest = new OpenRequest { FacebookAccessToken = facebookAccessToken, PushToken = pushToken };
            NetworkService.QueueNetworkRequest(_networkRequestFactory.Open(openRequest, response =>
            {
                if (response != null && response.IsSuccess)
                {
                    UpdateUserFromOpen(response.Data);
                    DomainEvents.Raise(new AppOpenEvent(response.Data));
                    callback?.Invoke(response.Data, response.Error);
                }
                else
                {
                    callback?.Invoke(null, Errors.General.SerializationError);
                }
            }));
        }

        /// <summary>
        /// Copies only the picture. It returns quietly if the user logged out while the request was
        /// pending or the response carries no user.
        /// </summary>
        private void UpdateUserFromOpen(OpenResponse response)
        {
            if (User == null || response == null || response.User == null)
            {
                return;
            }
            User.UserPicture = response.User.UserPicture;
            UserInfoUpdated(User);
        }

        /// <summary>
        /// With throwIfLoggedIn true, any logged-in user throws. With false, a guest may be
        /// replaced but a non-guest throws. With no user logged in, it never throws.
        /// </summary>
        private void EnsureUserNotAlreadyLoggedIn(bool throwIfLoggedIn)
        {
            if (IsLoggedIn)
            {
                if (throwIfLoggedIn)
                {
                    throw new InvalidOperationException("You are attempting to authenticate and a user is already logged in");
                }
                if (User.IsGuest == false)
                {
                    throw new InvalidOperationException("You are attempting to authenticate and a non guest user is already logged in");
                }
            }
        }

        private void RequiresUserLoggedIn()
        {
            if (IsLoggedIn == false)
            {
                throw new InvalidOperationException("One must first authenticate before trying to take action on a user.");
            }
        }

        /// <summary>
        /// On success, any current user is fully logged out first, which flushes the cache and
        /// raises a logged-out event, before the new user is applied. StartedLogin is cleared only
        /// after the callback returns, on failure as well as success.
        /// </summary>
        public void HandleUserLoginResponse(Response<UserLoginResponse> response, Action<Error> callback)
        {
            if (response.IsSuccess)
            {
                if (IsLoggedIn)
                {
                    Logout();
                }
                OnUserLoggedIn(response.Data);
            }
            callback?.Invoke(response.Error);
            StartedLogin = false;
        }

        /// <summary>
        /// The login response itself is stored as User. A null FirstLoginForGame is reported as
        /// true in the logged-in event.
        /// </summary>
        private void OnUserLoggedIn(UserLoginResponse userLoginResponse)
        {
            User = userLoginResponse;
            PersistUserInfo();
            DomainEvents.Raise(new UserLoggedInEvent(User, userLoginResponse.FirstLoginForGame ?? true, userLoginResponse.FacebookConnectIncentives));
            StartedLogin = false;
        }

        /// <summary>
        /// Writes the current User to the cache and rebuilds the default query parameters from it.
        /// OnUserLoggedIn calls it after setting User.
        /// </summary>
        public void PersistUserInfo()
        {
            DiskBasedCache.Set(CacheKey.UserKey, User);
            NetworkService.BuildDefaultQueryParameters(User);
        }

        /// <summary>
        /// Clears the login flag and the user, then calls Flush on the whole cache instead of
        /// overwriting the user key. It rebuilds the query parameters with no user and then
        /// announces the logout.
        /// </summary>
        public void Logout()
        {
            StartedLogin = false;
            User = null;
            DiskBasedCache.Flush();
            NetworkService.BuildDefaultQueryParameters(null);
            DomainEvents.Raise(new UserLoggedOutEvent());
        }
    }
}
