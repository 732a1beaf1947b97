/*
 * Holds the program's catalogue of error values, each pairing a numeric code, a message and an
 * HTTP status. Nested static classes group them by feature, and each group mostly owns its own
 * band of codes: the General group counts down from -1, and the rest use positive bands by
 * thousands. Most entries are fields built when their nested class is initialized. A few are
 * methods that build a new Error on each call because the code, message or status takes a value
 * from the caller. Callers reach each entry through its full path, such as
 * Errors.Turns.NotYourTurn. The only cross-reference is Economy.MakeInvalidCommodityPriceError,
 * which copies the code and text of InvalidCommodityPrice.
 */
using System;
using System.Net;

namespace TorneVik.Common
{

    /// <summary>
    /// Acts only as a container: a static class cannot be instantiated, and every group below is
    /// reached through it. Some groups reuse the same simple name, for example InvalidGameId in
    /// both Parameters and Games, or RewardsAlreadyClaimed in Games and DiceMasterCollections.
    /// Importing two such groups with using static makes the shared names ambiguous, so they must
    /// then be written with their class.
    /// </summary>
    public static class Errors
    {
        #region General Errors

        /// <summary>
        /// Holds failures that belong to no single feature. Its codes are the only negative ones in
        /// the file, running from -1 down to -27, so a negative ErrorCode on its own shows that the
        /// entry came from this class.
        /// </summary>
        public static class General
        {
            /// <summary>
            /// This is the broadest entry, with code -1 and status 500. In standard HTTP, 500 means
            /// an unexpected failure on the server side rather than a problem with the request.
            /// </summary>
            public static Error InternalServerError =
                new Error(-1, "Internal server error", HttpStatusCode.InternalServerError);

            /// <summary>
            /// This is the generic form of a bad-input failure, with code -2 and status 400. The
            /// Parameters class below, with codes from 1001, holds the more specific checks for
            /// identifiers, enum values and client version.
            /// </summary>
            public static Error ParameterValidationFailed =
                new Error(-2, "Parameter validation failed", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is a generic 404 with code -3. It carries no hint of which kind of entity was
            /// missing, unlike the feature-specific not-found entries such as Offers.OfferNotFound
            /// (11003) or Tournaments.TournamentNotFound (25001).
            /// </summary>
            public static Error EntityNotFound =
                new Error(-3, "Requested entity not found", HttpStatusCode.NotFound);

            /// <summary>
            /// Pairs code -4 with 403 Forbidden. The only entry in this file that uses 401
            /// Unauthorized is Clubs.UserNotAuthorized (74005), so a client checking for 401 will
            /// not see this one.
            /// </summary>
            public static Error Unauthorized =
                new Error(-4, "Unauthorized", HttpStatusCode.Forbidden);

            /// <summary>
            /// A user that cannot be found is reported here with status 500.
            /// Parameters.InvalidUserId (1004) reports a bad user id with 404 instead, so the
            /// choice between the two decides which status the client receives.
            /// </summary>
            public static Error UserNotFound =
                new Error(-5, "Unable to find user.", HttpStatusCode.InternalServerError);

            /// <summary>
            /// Shares status 400 with ParameterValidationFailed (-2). Only ErrorCode (-6 here)
            /// tells a request with no post data apart from one whose values failed checks.
            /// </summary>
            public static Error MissingPostData =
                new Error(-6, "Required post data missing.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Uses the common status 400. A client that has to send the player to an upgrade
            /// screen must therefore look for ErrorCode -7 rather than for a special HTTP status.
            /// </summary>
            public static Error UpgradeRequired =
                new Error(-7, "You must upgrade the app to continue playing.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code -8 covers a signature that is absent and one that is present but invalid.
            /// RequestMustBeSignedAndClientIsUnable (-9) is the separate case where signing is
            /// required but the client cannot sign at all.
            /// </summary>
            public static Error RequestMustBeSigned =
                new Error(-8, "Request signature missing or invalid.", HttpStatusCode.BadRequest);

             /// <summary>
             /// Shares status 400 with -8. The extra code lets a caller separate a client that sent
             /// a bad or missing signature from one that has no signing capability.
             /// </summary>
             public static Error RequestMustBeSignedAndClientIsUnable =
                new Error(-9, "Request signature is required and current client does not have this capability.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only General entry with 503 Service Unavailable. In standard HTTP, 503
            /// marks a temporary condition, which matches the try-later wording.
            /// Facebook.FacebookUnavailable and Leanplum.LeanplumUnavailable use the same status
            /// for outside services.
            /// </summary>
            public static Error Maintenance =
                new Error(-10, "The service is currently under maintenance. Please try again later.", HttpStatusCode.ServiceUnavailable);

            /// <summary>
            /// Pairs code -11 with 403. The message refers to the calling application rather than
            /// the user, which sets it apart from Unauthorized (-4) with the same status.
            /// </summary>
            public static Error ApplicationNotSupported =
                new Error(-11, "This endpoint does not support your application.", HttpStatusCode.Forbidden);

            /// <summary>
            /// Uses 409 Conflict, the standard status for a change that clashes with the current
            /// state of the resource. Turns.ConcurrentUpdateFailed (6005) is the game-state form of
            /// the same status.
            /// </summary>
            public static Error EntityConflict =
                new Error(-12, "The entity could not be modified because it has already been modified.", HttpStatusCode.Conflict);
			
			/// <summary>
			/// The status is built by casting the integer 429, so it does not depend on the enum
			/// having a named member for Too Many Requests. A C# enum cast never checks that the
			/// number is declared.
			/// </summary>
			public static Error TooManyRequests = 
			    new Error(-13, "The request has been performed too many times. Try again later.", (HttpStatusCode)429 /* Http Status Code 429 - Too Many Requests */);

            /// <summary>
            /// Code -14 reports 400 like most of its neighbours. ErrorCode is what separates a
            /// serialization failure from NetworkingError (-15), since both share the status.
            /// </summary>
            public static Error SerializationError =
                new Error(-14, "Error serializing data", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code -15 reports a connection failure with 400. As with -17 to -20, the status does
            /// not tell a network problem apart from a bad request; the code does.
            /// </summary>
            public static Error NetworkingError =
                new Error(-15, "Error connecting to the network", HttpStatusCode.BadRequest);

            /// <summary>
            /// Whenever making secondary service calls within a controller, often times the service calls we request have an order of dependence.  When this
            /// is the case, if a dependee service call fails, the dependent requests should return an this error code.
            /// </summary>
            public static Error DependentRequestFailed =
                new Error(-16, "Dependee response failed", HttpStatusCode.ExpectationFailed);

            /// <summary>
            /// Code -17 records a user cancel as a failure value. It reports 400 so that it passes
            /// through the same error path as the other General entries.
            /// </summary>
            public static Error UserCancelledOperation =
                new Error(-17, "User cancelled the current operation", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code -18 is for a second call made while an identical one is still running. The
            /// redundant call is the one that receives this error.
            /// </summary>
            public static Error ServerCallAlreadyExecuting =
                new Error(-18, "Server call already in progress. Aborting redundant call.", HttpStatusCode.BadRequest);

            /// <summary>
            /// A timeout is reported with status 400 under code -19, so callers that want to retry
            /// on timeouts must match the code, not the status.
            /// </summary>
            public static Error NetworkRequestTimedOut =
                new Error(-19, "Network request timed out.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the response-side counterpart of RequestMustBeSigned (-8). Code -20 covers a
            /// response signature that is missing and one that fails validation.
            /// </summary>
            public static Error ResponseSignatureValidationFailed =
                new Error(-20, "The response signature is either missing or invalid.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code -21 with 403 is tied to a debug permission. General Unauthorized (-4) shares
            /// the status but is not tied to any specific permission.
            /// </summary>
            public static Error NoDebugPermission =
                new Error(-21, "User does not have debug permissions.", HttpStatusCode.Forbidden);

            /// <summary>
            /// Code -22 sits with -8 and -9 as a transport requirement on the request. All three
            /// use status 400.
            /// </summary>
            public static Error RequestMustBeEncrypted =
                new Error(-22, "Request must be encrypted.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Status 410 Gone is the standard HTTP answer for a resource that has been permanently
            /// withdrawn. It sets code -23 apart from the temporary 503 of Maintenance (-10).
            /// </summary>
            public static Error ApiDeprecated =
                new Error(-23, "Api has been deprecated.", HttpStatusCode.Gone);

            /// <summary>
            /// Unlike the fields around it, this is a method that builds a new Error on every call,
            /// because the HTTP status comes from the caller. Code -24 and the text stay fixed
            /// whatever status is passed, so ErrorCode remains the reliable way to recognise a
            /// rate-limit failure.
            /// </summary>
            public static Error RateLimitExceeded(int statusCode)
            {
                // The int is cast to HttpStatusCode with no range check. RateLimitExceeded(429)
                // gives code -24 with status 429, RateLimitExceeded(503) gives 503, and
                // RateLimitExceeded(0) gives status 0 without throwing.
                return new Error(-24, "Slow down.", (HttpStatusCode)statusCode);
            }

		        /// <summary>
		        /// The size limit itself is not held here. This entry only reports, with code -25
		        /// and 400, that a batch went over the limit.
		        /// </summary>
		        public static Error BatchSizeLimitExceeded =
			          new Error(-25, "Batch size limit exceeded.", HttpStatusCode.BadRequest);

		        /// <summary>
		        /// Code -26 names a missing header rather than a wrong value. The check that
		        /// decides the header is absent lives with whoever returns this entry.
		        /// </summary>
		        public static Error SecretKeyMissing =
			          new Error(-26, "Secret key header is missing", HttpStatusCode.BadRequest);

                /// <summary>
                /// This is the last General entry, at -27. A new General entry would take -28 to
                /// keep the negative sequence free of repeats.
                /// </summary>
                public static Error ServiceUnavailable =
                    new Error(-27, "Service Unavailable", HttpStatusCode.BadRequest);

        }
        #endregion

        #region Parameters

        /// <summary>
        /// Codes here are grouped by hundreds. 1001 to 1005 are identifier checks answered with
        /// 404, 1101 and 1102 are enum-value checks answered with 400, and 1201 is the version
        /// check.
        /// </summary>
        public static class Parameters
        {
            /// <summary>
            /// An unknown game id is treated here as a missing resource (404). Games.InvalidGameId
            /// (5106) covers the same idea with 400, so the entry a caller picks decides the status
            /// the client sees.
            /// </summary>
            public static Error InvalidGameId =
                new Error(1001, "Invalid GameId", HttpStatusCode.NotFound);

            /// <summary>
            /// Follows the same pattern as InvalidGameId: an identifier that matches nothing is
            /// answered with 404 rather than 400.
            /// </summary>
            public static Error InvalidPlayerId =
                new Error(1002, "Invalid PlayerId", HttpStatusCode.NotFound);

            /// <summary>
            /// A game type that matches nothing is also answered with 404, which keeps all of the
            /// 100x identifier entries on the same status.
            /// </summary>
            public static Error InvalidGameType =
                new Error(1003, "Invalid GameType", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 1004 with 404. ExternalAnalytics.InvalidUserId (16009) has the same simple name
            /// but uses 400, so the enclosing class matters when choosing between them.
            /// </summary>
            public static Error InvalidUserId =
                new Error(1004, "Invalid UserId", HttpStatusCode.NotFound);

            /// <summary>
            /// A recipient that matches nothing gets 1005 and 404 here. Messages.UnknownRecipient
            /// (3004) reports an unknown recipient with 400.
            /// </summary>
            public static Error InvalidRecipientId =
                new Error(1005, "Invalid RecipientId", HttpStatusCode.NotFound);

            /// <summary>
            /// This is the first of the enum-value checks. Unlike the 100x identifier entries, an
            /// enum value that is out of range is a malformed request and is answered with 400.
            /// </summary>
            public static Error InvalidGamesEnum =
                new Error(1101, "Invalid game enum value", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the second enum-value check, 1102, with the same 400 status as 1101.
            /// </summary>
            public static Error InvalidMediumEnum =
                new Error(1102, "Invalid medium enum value", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 12xx code in Parameters. It rejects a client version that is not
            /// allowed, while General.UpgradeRequired (-7) tells the client to upgrade.
            /// </summary>
            public static Error InvalidClientVersion =
                new Error(1201, "Specified client version is not allowed", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Users

        /// <summary>
        /// Codes run from 2001 to 2020 without gaps. They cover account identity: name and email
        /// uniqueness, sign-in tokens from outside providers, and linking such accounts to an
        /// existing account.
        /// </summary>
        public static class Users
        {
            /// <summary>
            /// A name already taken is answered with 400, not 409. The same holds for every "in
            /// use" entry in this class, including EmailInUse and the player-id entries.
            /// </summary>
            public static Error UsernameInUse =
                new Error(2001, "Username in use.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2002 is the email counterpart of UsernameInUse and uses the same 400 status.
            /// </summary>
            public static Error EmailInUse = new Error(2002, "Email in use", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2003 covers a name that fails format rules. UsernameInUse (2001) is the case
            /// where the name is valid but taken.
            /// </summary>
            public static Error InvalidUsername = new Error(2003, "Invalid username", HttpStatusCode.BadRequest);

            /// <summary>
            /// The message refers to a Facebook token. Facebook.InvalidAccessToken (8001) shares
            /// this simple name but reports 403, so the two are separate values.
            /// </summary>
            public static Error InvalidAccessToken = new Error(2004, "Invalid Facebook access token", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2005 is for a token that was not supplied at all, as opposed to the token that
            /// was supplied but rejected in 2004.
            /// </summary>
            public static Error FacebookAccessTokenRequired = new Error(2005, "A Facebook access token is required", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2006 applies to the Facebook identifier itself, rather than to the access token
            /// checked by 2004 and 2005.
            /// </summary>
            public static Error InvalidFacebookId = new Error(2006, "Invalid Facebook ID", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 404 in Users. It reports that no email address could be obtained
            /// for the given token.
            /// </summary>
            public static Error NoSsoEmail = new Error(2007, "Could not get email address for token.", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 2008 covers the format of an email address. EmailInUse (2002) covers an address
            /// that is already taken.
            /// </summary>
            public static Error InvalidEmailAddress =
                new Error(2008, "Invalid email address.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Its text matches Sessions.GameCenterUnableToVerifyIdentity (4011), but this entry
            /// uses 400 and the session one uses 403. Only the code shows which path produced it.
            /// </summary>
            public static Error UnableToVerifyGameCenterIdentity =
                new Error(2009, "Unable to verify Game Center identity.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the account-side counterpart of Sessions.GameCenterIdentityInvalid (4012).
            /// The status here is 400, against 403 there.
            /// </summary>
            public static Error InvalidGameCenterIdentity =
                new Error(2010, "Game Center identity is invalid", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2011 is a Game Center player id already bound to some account.
            /// GameCenterAlreadyAssociatedTorneVik (2018) carries a longer message for the linking
            /// case.
            /// </summary>
            public static Error GameCenterPlayerIdInUse =
                new Error(2011, "Game Center playerId is in use", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2012 is the token failure for the Amazon sign-in path. It sits alongside 2004
            /// for Facebook and 2013 for Google Play Games.
            /// </summary>
            public static Error InvalidAmazonAccessToken =
                new Error(2012, "Invalid Amazon access token", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the Google Play Games token failure, 2013. GooglePlayGamePlayerIdInUse
            /// (2014) follows as the matching in-use case, mirroring 2010 and 2011 for Game Center.
            /// </summary>
            public static Error InvalidGooglePlayGameAccessToken =
                new Error(2013, "Invalid Google Play Game token", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the in-use counterpart for Google Play Games, parallel to
            /// GameCenterPlayerIdInUse (2011).
            /// </summary>
            public static Error GooglePlayGamePlayerIdInUse =
                new Error(2014, "Google Play Game playerId is in use", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 2015 is a general password-change failure with 400. Its message does not say
            /// whether the cause was validation or storage.
            /// </summary>
            public static Error PasswordChangeFailure =
                new Error(2015, "Failed to change password", HttpStatusCode.BadRequest);

            /// <summary>
            /// Account recovery links use 403. This entry covers a link that is not valid at all,
            /// while 2017 covers a link that was valid but has expired.
            /// </summary>
            public static Error InvalidAccountRecoveryLink =
                new Error(2016, "The specified account recovery link is invalid.", HttpStatusCode.Forbidden);

            /// <summary>
            /// This is the expiry case of the recovery-link pair. It has the same status as 2016,
            /// so only the code separates the two.
            /// </summary>
            public static Error ExpiredAccountRecoveryLink =
                new Error(2017, "The specified account recovery link is expired.", HttpStatusCode.Forbidden);

            /// <summary>
            /// Codes 2018 to 2020 carry the same message for three providers and differ only in the
            /// provider name and the code. Each message tells the user to log out of the other
            /// account first.
            /// </summary>
            public static Error GameCenterAlreadyAssociatedTorneVik =
                new Error(2018, "This Game Center account is already linked to another account.  Please log out of that account first before trying to attach to this one.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the Google Play form of the already-linked message, code 2019.
            /// </summary>
            public static Error GooglePlayAlreadyAssociatedTorneVik =
                new Error(2019, "This Google Play account is already linked to another account.  Please log out of that account first before trying to attach to this one.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the Facebook form of the already-linked message, code 2020, and the last
            /// code in the Users band.
            /// </summary>
            public static Error FacebookAlreadyAssociatedTorneVik =
                new Error(2020, "This Facebook account is already linked to another account.  Please log out of that account first before trying to attach to this one.", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Messages

        /// <summary>
        /// Codes 3001 to 3007 are consecutive. Every entry uses 400, so a client has to read
        /// ErrorCode to tell a missing field from a blocked sender.
        /// </summary>
        public static class Messages
        {
            /// <summary>
            /// Code 3001 is for a message with no text, the first of the two required-field checks.
            /// </summary>
            public static Error EmptyMessage =
                new Error(3001, "Message text required", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 3002 is the second required-field check. The message quotes the field name
            /// unreadCount exactly as written.
            /// </summary>
            public static Error EmptyUnreadCount =
                new Error(3002, "unreadCount required", HttpStatusCode.BadRequest);

            /// <summary>
            /// This has the same simple name as Games.UserHasBlockedYou (5103). This one applies to
            /// messaging, with code 3003.
            /// </summary>
            public static Error UserHasBlockedYou =
                new Error(3003, "The user has blocked you.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 3004 with 400. Parameters.InvalidRecipientId (1005) reports a bad recipient id
            /// with 404 instead.
            /// </summary>
            public static Error UnknownRecipient =
                new Error(3004, "The specified recipient is unknown.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 3005 and 3006 both deal with attachments. This one rejects the declared mime
            /// type before the content itself is judged.
            /// </summary>
            public static Error UnsupportedMimeType =
                new Error(3005, "The mime type specified is unsupported.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 3006 covers an attachment whose content or form is rejected.
            /// UnsupportedMimeType (3005) is the case where the declared type is refused.
            /// </summary>
            public static Error InvalidMessageAttachment =
                new Error(3006, "The message attachment is invalid.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the messaging form of the self-target rule. Games.CannotPlaySelf (5102)
            /// applies the same rule to starting a game.
            /// </summary>
            public static Error CannotMessageSelf =
                new Error(3007, "You cannot message yourself.", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Sessions
        /// <summary>
        /// Codes are grouped into bands: 400x for login and single sign-on, 401x for Game Center,
        /// 410x for session tokens, and 4300 in the nested V2 class. Except 4003 and 4010 (404) and
        /// 4300 (500), all use 403.
        /// </summary>
        public static class Sessions
        {
            /// <summary>
            /// One code and one message cover both a wrong username and a wrong password. The
            /// response therefore does not show which of the two was wrong.
            /// </summary>
            public static Error InvalidLogin =
                new Error(4001, "Invalid username or password", HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 4002 with 403 is for a sign-on token that is rejected outright.
            /// SsoTokenHasNoAccount (4003) is the case where the token is accepted but maps to no
            /// account.
            /// </summary>
            public static Error SsoTokenInvalid =
                new Error(4002, "The access token supplied is invalid.", HttpStatusCode.Forbidden);

            /// <summary>
            /// This uses 404 rather than 403 because the token itself passed and only the account
            /// is absent.
            /// </summary>
            public static Error SsoTokenHasNoAccount =
                new Error(4003, "The access token supplied has no account.", HttpStatusCode.NotFound);

            /// <summary>
            /// This is the Game Center form of SsoTokenHasNoAccount. It also uses 404, at the start
            /// of the 401x band.
            /// </summary>
            public static Error GameCenterPlayerIdHasNoAccount =
                new Error(4010, "The Game Center player ID supplied has no account.", HttpStatusCode.NotFound);

            /// <summary>
            /// This entry and GameCenterIdentityInvalid (4012) share the same message text. Only
            /// the code tells the two apart.
            /// </summary>
            public static Error GameCenterUnableToVerifyIdentity =
                new Error(4011, "Unable to verify Game Center identity.", HttpStatusCode.Forbidden);

            /// <summary>
            /// Same text and status as 4011, but code 4012. Users.InvalidGameCenterIdentity (2010)
            /// is the 400 form used on the account side.
            /// </summary>
            public static Error GameCenterIdentityInvalid =
                new Error(4012, "Unable to verify Game Center identity.", HttpStatusCode.Forbidden);

            /// <summary>
            /// The three session-token entries go from absent (4101) to present but rejected (4102)
            /// to valid but for another user (4103). All three use 403.
            /// </summary>
            public static Error SessionTokenRequired =
                new Error(4101, "SessionToken is required", HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 4102 is for a token that was sent but was not accepted.
            /// </summary>
            public static Error SessionTokenInvalid =
                new Error(4102, "SessionToken is invalid", HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 4103 is for a token that is valid on its own but does not belong to the UserId
            /// in the request.
            /// </summary>
            public static Error SessionTokenDoesNotMatchUserId =
                new Error(4103, "SessionToken does not match requested UserId", HttpStatusCode.Forbidden);

            /// <summary>
            /// This class is nested one level deeper and is reached as
            /// Errors.Sessions.V2.UnableToSaveTokens. Its code opens a 4300 band apart from the
            /// 41xx token checks.
            /// </summary>
            public static class V2
            {
                /// <summary>
                /// This is the only 500 in Sessions. It reports that the tokens were generated but
                /// could not be stored.
                /// </summary>
                public static Error UnableToSaveTokens =
                    new Error(4300, "Unable to save session tokens generated", HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Games

        /// <summary>
        /// Codes fall into 500x for game ownership (5001 and 5006 only) and 510x for starting games
        /// and related actions.
        /// </summary>
        public static class Games
        {
            /// <summary>
            /// Code 5001 with 403 is for a game that belongs to another user. DoesntHaveGame (5006)
            /// is the wording for a game the user lacks.
            /// </summary>
            public static Error NotYourGame =
                new Error(5001, "This game does not belong to you", HttpStatusCode.Forbidden);

            /// <summary>
            /// This shares status 403 with NotYourGame. The code is the only field that separates
            /// the two.
            /// </summary>
            public static Error DoesntHaveGame =
                new Error(5006, "The user does not have the game", HttpStatusCode.Forbidden);

            /// <summary>
            /// This is a 404 for an opponent looked up by name. It is the only not-found entry in
            /// Games.
            /// </summary>
            public static Error OpponentNameNotFound =
                new Error(5101, "The opponent you requested does not exist.", HttpStatusCode.NotFound);

            /// <summary>
            /// This is the game-start form of the self-target rule. Messages.CannotMessageSelf
            /// (3007) is the messaging form.
            /// </summary>
            public static Error CannotPlaySelf =
                new Error(5102, "You cannot start a game with yourself", HttpStatusCode.BadRequest);

            /// <summary>
            /// This shares the simple name and wording with Messages.UserHasBlockedYou but uses
            /// 5103. A caller in game code that returns the Messages entry would send 3003 instead.
            /// </summary>
            public static Error UserHasBlockedYou =
                new Error(5103, "That user has blocked you", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 409 in Games. It reports a conflict with an existing game against
            /// the same user rather than malformed input.
            /// </summary>
            public static Error AlreadyHaveAnActiveGameWithUser =
                new Error(5104, "You already have a game started with that user", HttpStatusCode.Conflict);

            /// <summary>
            /// Code 5105 with 403 ties random-game creation to a permission. CannotPlaySelf and the
            /// blocking checks use 400 instead.
            /// </summary>
            public static Error YouAreNotAllowedToCreateRandomGames =
                new Error(5105, "You are not allowed to create random games.", HttpStatusCode.Forbidden);

            /// <summary>
            /// This uses 400 where Parameters.InvalidGameId (1001) uses 404 for the same wording,
            /// so the two send different statuses.
            /// </summary>
            public static Error InvalidGameId =
                new Error(5106, "Invalid Game Id", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is a balance check specific to gifts in games. Economy.InsufficientFunds
            /// (15011) is the general economy form, also with 400.
            /// </summary>
            public static Error InsufficientGiftCommodity =
                new Error(5107, "You don't own enough of that commodity", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is about the onboarding tutorial. DiceMasterCollections.RewardsAlreadyClaimed
            /// (76011) shares the simple name for album rewards.
            /// </summary>
            public static Error RewardsAlreadyClaimed =
                new Error(5108, "The rewards have already been collected for the onboarding tutorial.", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Turns

        /// <summary>
        /// Entries about turn order, playability, state version, concurrent writes, and the wrong
        /// game or turn use 409 Conflict. The rest use 400, including every nudge refusal, the
        /// expired game and the dice mismatch.
        /// </summary>
        public static class Turns
        {
            /// <summary>
            /// Code 6001 uses 409 because the request is well formed but clashes with whose turn
            /// the game currently records.
            /// </summary>
            public static Error NotYourTurn =
                new Error(6001, "It's not your turn", HttpStatusCode.Conflict);

            /// <summary>
            /// Code 6002 uses 400 where most of this class uses 409, because the request asks for a
            /// resource the player does not hold.
            /// </summary>
            public static Error AttemptToUseBonusRollWhenThereIsNone =
                new Error(6002, "You can't use a bonus roll when you don't have any, silly.",
                    HttpStatusCode.BadRequest);

            /// <summary>
            /// This uses 409 with code 6003. Bots.GameNotPlayable (27004) has identical text but
            /// uses 400, so bot paths and player paths return different statuses.
            /// </summary>
            public static Error GameNotPlayable =
                new Error(6003, "The game is not in a playable state", HttpStatusCode.Conflict);

            /// <summary>
            /// One code, 6004, covers a missing version and a stale one. The client cannot tell
            /// from the error which of the two applied.
            /// </summary>
            public static Error StateVersionOutOfSync =
                new Error(6004, "The state version was missing or out of sync.", HttpStatusCode.Conflict);

            /// <summary>
            /// Code 6005 is for a write to game state that failed. The message names a concurrent
            /// request as a possible cause, which the 409 status reflects.
            /// </summary>
            public static Error ConcurrentUpdateFailed =
                new Error(6005, "Updating the game state failed (possibly a concurrent request).", HttpStatusCode.Conflict);
            
            /// <summary>
            /// Codes jump from 6005 to 6007 here. This entry uses 400 because the requested state
            /// change is itself not allowed, whatever the current state.
            /// </summary>
            public static Error InvalidStateTransition =
                new Error(6007, "Invalid state transition.", HttpStatusCode.BadRequest);

            /// <summary>
            /// The four nudge refusals take codes 6010 to 6013. They cover, in turn: it is the
            /// caller's own turn, the wait since the last move has not passed, the interval since
            /// the last nudge has not passed, and the game is over.
            /// </summary>
            public static Error CannotNudgeBecauseItIsYourTurn =
                new Error(6010, "Can't nudge because it's your turn!", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 6011 measures time from the last move.
            /// CannotNudgeBecauseOfSpecifiedIntervalTime (6012) measures from the last nudge, so
            /// the two codes point at different timestamps.
            /// </summary>
            public static Error CannotNudgeBecauseWaitTimeHasNotPassed =
                new Error(6011,
                    "Can't nudge because specified wait time has not been passed yet from the last move date.",
                    HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 6012 limits how often nudges repeat, measured from the previous nudge rather
            /// than from the last move.
            /// </summary>
            public static Error CannotNudgeBecauseOfSpecifiedIntervalTime =
                new Error(6012,
                    "Can't nudge because specified interval time has not been passed from the last nudge date time",
                    HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 6013 is the last nudge refusal. It uses 400 even though it depends on game
            /// state, like the other nudge entries.
            /// </summary>
            public static Error CannotNudgeBecauseGameIsOver =
                new Error(6013,
                    "Can't nudge because the game is over.",
                    HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 6014 uses 400 like the nudge entries rather than the 409 used by
            /// GameNotPlayable (6003).
            /// </summary>
            public static Error GameExpired =
                new Error(6014, "The game has expired.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 6015 is for dice sent by the client that differ from the dice the server handed
            /// out. It is treated as bad input with 400.
            /// </summary>
            public static Error DiceMismatch =
                new Error(6015, "The dice you have specified do not match the dice you were given.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 6016 and 6017 both use 409. This one is for an action aimed at another game
            /// than the one expected.
            /// </summary>
            public static Error GameMismatch =
                new Error(6016, "You're attempting to perform an action on the wrong game.", HttpStatusCode.Conflict);

            /// <summary>
            /// This is for a turn played out of sequence. The stale state-version case has its own
            /// code, 6004.
            /// </summary>
            public static Error TurnMismatch =
                new Error(6017, "You're attempting to play a turn out-of-sequence.", HttpStatusCode.Conflict);
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Codes run from 7001 to 7008 with 7003 unused. Only InvalidChannel uses 404; the rest use
        /// 400.
        /// </summary>
        public static class Notifications
        {
            /// <summary>
            /// Code 7001 is for a request with no notification content at all.
            /// </summary>
            public static Error EmptyNotification =
                new Error(7001, "Notification required", HttpStatusCode.BadRequest);

            /// <summary>
            /// A channel that matches nothing is answered with 404, which separates it from the
            /// content and device checks.
            /// </summary>
            public static Error InvalidChannel =
                new Error(7002, "Invalid Channel", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 7004 is for a game that exists but has no notification support. It is treated
            /// as bad input with 400.
            /// </summary>
            public static Error GameNotSupported =
                new Error(7004, "Game not supported", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Codes 7005 to 7007 are the three Gcm outcomes: delivery, transport and bad request.
            /// All three share 400, so the code is what tells them apart.
            /// </summary>
            public static Error GcmDeliveryFailure =
                new Error(7005, "Gcm Delivery Failure", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the transport form of the Gcm failures, separate from a failure to deliver a
            /// message that was accepted (7005).
            /// </summary>
            public static Error GcmTransportFailure =
                new Error(7006, "Gcm Transport Failure", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the third Gcm outcome, a request rejected as malformed.
            /// </summary>
            public static Error GcmBadRequest =
                new Error(7007, "Gcm Bad Request", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only entry here about the target device rather than the content or
            /// channel.
            /// </summary>
            public static Error InvalidDevice =
                new Error(7008, "Invalid Device", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Facebook

        /// <summary>
        /// Codes run from 8000 to 8003, plus a builder method that reuses 8001. Statuses vary: 400
        /// for an unknown failure and a missing token, 403 for a rejected token, and 503 when
        /// Facebook does not answer.
        /// </summary>
        public static class Facebook
        {
            /// <summary>
            /// Code 8000 is the broadest Facebook entry. It is the fallback when no more specific
            /// Facebook code fits.
            /// </summary>
            public static Error FacebookError =
                new Error(8000, "Unknown Facebook Error", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 8001 with 403. FromFacebookOAuthException below builds errors with this same
            /// code and status but its own message.
            /// </summary>
            public static Error InvalidAccessToken =
                new Error(8001, "Invalid Access Token", HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 8002 is for a user who has no token stored. InvalidAccessToken (8001) is for a
            /// token that exists but is rejected.
            /// </summary>
            public static Error DoesNotHaveAccessToken =
                new Error(8002, "Does not have access token", HttpStatusCode.BadRequest);

            /// <summary>
            /// This uses 503, marking an outside service that did not respond rather than a request
            /// at fault.
            /// </summary>
            public static Error FacebookUnavailable =
                new Error(8003, "Facebook is not responding", HttpStatusCode.ServiceUnavailable);

            /// <summary>
            /// Builds a new Error each call with code 8001 and 403, the same pair as
            /// InvalidAccessToken, but takes the message from the exception passed in. Callers that
            /// match on ErrorCode treat both alike, while the text shown differs. Any Exception is
            /// accepted, not only OAuth ones. Passing null throws a NullReferenceException when
            /// Message is read.
            /// </summary>
            public static Error FromFacebookOAuthException(Exception exception)
            {
                return new Error(8001, exception.Message, HttpStatusCode.Forbidden);
            }
        }
        #endregion

        #region Invitations

        /// <summary>
        /// Holds two codes, 9001 and 9002, both using 400.
        /// </summary>
        public static class Invitations
        {
            /// <summary>
            /// The length of "recently" is not held here. The entry only reports that another
            /// upload was refused.
            /// </summary>
            public static Error AlreadyUploadedAddressBook =
                new Error(9001, "Already recently uploaded the address book", HttpStatusCode.BadRequest);

            /// <summary>
            /// This refuses a second redemption. Offers.OfferAlreadyRedeemed (11002) is a separate
            /// entry with the same status for offers.
            /// </summary>
            public static Error AlreadyReedemed =
                new Error(9002, "Already reedemed the comodity", HttpStatusCode.BadRequest);
        }
        #endregion 

        #region ABTests

        /// <summary>
        /// The /// labels group entries by purpose, but the codes do not follow file order. 10033
        /// sits among the validation entries, and 10029 to 10032 sit among the update entries, with
        /// 10031 unused. Not-found entries use 404, creation, validation and update use 400, and
        /// the system section uses 500 except VariantUpdateValidationFailed.
        /// </summary>
        public static class ABTests
        {
            /// NOT FOUND
            public static Error TestDoesNotExist = 
                new Error(10000, "Test does not exist", HttpStatusCode.NotFound);
            
            /// <summary>
            /// A missing variant uses 404 here. AssignmentVariantDoesNotExist (10036) in the system
            /// section uses 500, so the two not-found cases return different statuses.
            /// </summary>
            public static Error VariantDoesNotExist = 
                new Error(10001, "Variant does not exist", HttpStatusCode.NotFound);

            /// CREATION 
            public static Error TestNameInUse =
                new Error(10010, "Test with this name already exists", HttpStatusCode.BadRequest);
            /// <summary>
            /// Variant names are unique only within one test, per the message. A name used in
            /// another test does not trigger 10020.
            /// </summary>
            public static Error VariantNameInUse =
                new Error(10020, "This test already has a variant with this name", HttpStatusCode.BadRequest);

            /// VARIANT OVERRIDE VALIDATION 
            public static Error VariantOverridePercentageMustBeNonNegative =
                new Error(10021, "Variant percentage must be non-negative", HttpStatusCode.BadRequest);
            /// <summary>
            /// The message asks for the active percentages to add up to exactly 100. For example,
            /// 60 and 30 (total 90) fits this text, while 60 and 50 (total 110) fits
            /// VariantOverrideTotalMustNotBeOver100 (10033).
            /// </summary>
            public static Error VariantOverrideTotalMustBe100 =
                new Error(10022, "Sum of active variant percentages must equal 100", HttpStatusCode.BadRequest);
            /// <summary>
            /// Code 10033 is for the over-100 case only, such as 70 and 40 (total 110). A total
            /// below 100 fits the wording of 10022 instead.
            /// </summary>
            public static Error VariantOverrideTotalMustNotBeOver100 =
                new Error(10033, "Sum of active variant percentages cannot be over 100", HttpStatusCode.BadRequest);
            
            /// VARIANT UPDATE 
            public static Error VariantCannotBeActivatedAndDeactivated = 
                new Error(10029, "Variant cannot be activated and deactivated", HttpStatusCode.BadRequest);
            /// <summary>
            /// This refuses deactivating a test that is already inactive. TestIsInactive (10032)
            /// refuses any other change to such a test.
            /// </summary>
            public static Error DeactivatedTestCannotBeDectivated =
                new Error(10030, "Test already deactive", HttpStatusCode.BadRequest);
            /// <summary>
            /// This is the broad lock on an inactive test. The message says no modifications are
            /// allowed, so it is the entry returned for any edit attempt on it.
            /// </summary>
            public static Error TestIsInactive =
                new Error(10032, "Test is deactivated - no modifications allowed", HttpStatusCode.BadRequest);
            
            /// SYSTEM ERRORS 
            public static Error VariantDidNotUpdate =
                new Error(10023, "Variant update failed", HttpStatusCode.InternalServerError);
            /// <summary>
            /// This is the only 400 in the system section. It marks a failed validation as the
            /// client's input rather than a server fault.
            /// </summary>
            public static Error VariantUpdateValidationFailed =
                new Error(10024, "Variant validation failed", HttpStatusCode.BadRequest);
            /// <summary>
            /// Codes 10025 and 10026 are the 500-level deactivation failures for a variant and for
            /// a whole test.
            /// </summary>
            public static Error VariantDeactivationFailed =
                new Error(10025, "Deactivating Variant Failed", HttpStatusCode.InternalServerError);
            /// <summary>
            /// This is the test-level counterpart of VariantDeactivationFailed, also with 500.
            /// </summary>
            public static Error TestDeactivationFailed =
                new Error(10026, "Deactivating Test Failed", HttpStatusCode.InternalServerError);
            /// <summary>
            /// Codes 10027 and 10028 refuse impossible variant state changes and use 500. The
            /// update-section rules above use 400 instead.
            /// </summary>
            public static Error DeactivatedVariantCannotBeActivated = 
                new Error(10027, "Deactivated Variant can not be activated", HttpStatusCode.InternalServerError);
            /// <summary>
            /// This is the mirror of 10027: it refuses to deactivate a variant that is not active.
            /// </summary>
            public static Error InactiveVariantCannotBeDeactivated = 
                new Error(10028, "Inactive Variant can not be deactivated", HttpStatusCode.InternalServerError);
            /// <summary>
            /// Code 10034 is the activation counterpart of VariantDeactivationFailed (10025).
            /// </summary>
            public static Error VariantActivationFailed =
                new Error(10034, "Activating Variant Failed", HttpStatusCode.InternalServerError);
            /// <summary>
            /// Codes 10035 to 10037 concern assigning users and variants. All three use 500.
            /// </summary>
            public static Error AbVariantAlreadyAssigned =
                new Error(10035, "Abtest variantId is already assigned to variantId", HttpStatusCode.InternalServerError);
            /// <summary>
            /// This is a not-found case in the assignment area. It uses 500 rather than the 404 of
            /// TestDoesNotExist and VariantDoesNotExist.
            /// </summary>
            public static Error AssignmentVariantDoesNotExist =
                new Error(10036, "Assignment does not exist", HttpStatusCode.InternalServerError);
            /// <summary>
            /// This is the user-side duplicate check, separate from AbVariantAlreadyAssigned
            /// (10035).
            /// </summary>
            public static Error UserAlreadyAssigned =
                new Error(10037, "User already assigned to variant", HttpStatusCode.InternalServerError);
        }

        #endregion ABTests
        #region Offers

        /// <summary>
        /// Codes 11001 to 11007 are consecutive. Only OfferNotFound uses 404; the rest use 400.
        /// </summary>
        public static class Offers
        {
            /// <summary>
            /// Code 11001 is for a redemption code that matches nothing. It uses 400, not the 404
            /// of OfferNotFound.
            /// </summary>
            public static Error InvalidRedemptionCode =
                new Error(11001, "Invalid Redemption Code", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 11002 is for an offer whose redemption already happened. A repeat attempt is
            /// refused with 400.
            /// </summary>
            public static Error OfferAlreadyRedeemed =
                new Error(11002, "Offer Already Redeemed", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 404 in Offers and is used for the offer itself.
            /// </summary>
            public static Error OfferNotFound =
                new Error(11003, "Offer Not Found", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 11004 is for an offer that exists but is not available. It is kept apart from
            /// the not-found case (11003).
            /// </summary>
            public static Error OfferNotAvailable =
                new Error(11004, "Offer Not Available", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 11005 is for an offer whose type has no handling where the error was raised.
            /// </summary>
            public static Error OfferTypeNotSupported =
                new Error(11005, "Offer Type Not Supported", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 11006 is for the amount in a redemption. The allowed range is not held here.
            /// </summary>
            public static Error InvalidRedemptionAmount =
                new Error(11006, "Invalid Offer Redemption Amount", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 11007 is for a user who has not finished the incentive that the offer depends
            /// on.
            /// </summary>
            public static Error OfferIncentiveNotCompleted =
                new Error(11007, "Offer Incentive Not Completed By User", HttpStatusCode.BadRequest);
        }

        #endregion
        #region Purchases

        /// <summary>
        /// Codes 12000 to 12006 are consecutive. All use 400 except CannotCreditRolls, which uses
        /// 409.
        /// </summary>
        public static class Purchases
        {
            /// <summary>
            /// One code covers both a receipt and a signature that cannot be verified. The message
            /// does not say which one failed.
            /// </summary>
            public static Error CannotVerifyReceipt =
                new Error(12000, "Cannot verify purchase receipt or signature", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 12001 is for a sku that matches nothing. It uses 400 rather than 404.
            /// </summary>
            public static Error CannotFindSku =
                new Error(12001, "Cannot find sku.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 409 among the purchase entries. Economy.CannotCreditQuantity
            /// (15010) covers a similar credit failure with 400.
            /// </summary>
            public static Error CannotCreditRolls =
                new Error(12002, "Cannot credit rolls.", HttpStatusCode.Conflict);

            /// <summary>
            /// Code 12003 is for a store user that cannot be found. It uses 400 like the rest of
            /// Purchases.
            /// </summary>
            public static Error CannotFindStoreUserId =
                new Error(12003, "Cannot Find Store User.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 12004 is for a receipt that was read, but whose sku does not match the store
            /// listing requested.
            /// </summary>
            public static Error ReceiptMismatch =
                new Error(12004, "The receipt does not contain a sku that matches the requested Store Listing", HttpStatusCode.BadRequest);

            /// <summary>
            /// This separates an empty purchase list from a receipt that failed verification
            /// (12000).
            /// </summary>
            public static Error EmptyPurchaseList =
                new Error(12005, "Receipt validation returned an empty purchase list field", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the subscription form of receipt validation failure, with its own code so
            /// that callers can treat subscriptions apart.
            /// </summary>
            public static Error SubscriptionReceiptValidationFailed =
                new Error(12006, "Subscription Receipt validation failed", HttpStatusCode.BadRequest);
        }

        #endregion
        #region Geo

        /// <summary>
        /// Codes 13000 to 13002. Location and source problems use 400, and a failure inside the
        /// location lookup uses 500.
        /// </summary>
        public static class Geo
        {
            public static Error InvalidLocation =
                new Error(13000, "Invalid Location", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only 500 here. It marks a lookup failure as a fault of the server, not
            /// of the request.
            /// </summary>
            public static Error InternalFailure =
                new Error(13001, "Internal failure with maxmind database.", HttpStatusCode.InternalServerError);

            /// <summary>
            /// Code 13002 is for the source of the ip address rather than the address itself.
            /// </summary>
            public static Error UntrustedIpAddressSource =
                new Error(13002, "This ip address source is not trusted", HttpStatusCode.BadRequest);
        }

        #endregion
        #region AppRequests

        /// <summary>
        /// Codes 14000 and 14001: 404 for a request that matches nothing, and 400 for one already
        /// accepted.
        /// </summary>
        public static class AppRequests
        {
            public static Error RequestNotFound =
                new Error(14000, "App Request not found", HttpStatusCode.NotFound);

            public static Error RequestAlreadyAccepted =
                new Error(14001, "App Request already accepted", HttpStatusCode.BadRequest);
        }

        #endregion
        #region Economy

        /// <summary>
        /// Codes are banded within 15000: 1500x for external transactions, 1501x for crediting and
        /// funds, 1502x for quantity and balance, 15030 for policy, 15050 for price and 1506x for
        /// redemption. All use 400.
        /// </summary>
        public static class Economy
        {
            /// <summary>
            /// Codes 15000 and 15001 cover the external transaction: one that is required but
            /// absent, and one already used.
            /// </summary>
            public static Error ExternalTransactionRequiredForThisPurchase =
                new Error(15000, "An external transaction is required for this purchase.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This refuses reuse of an external transaction. Store.DuplicatePurchaseTransaction
            /// (57007) covers a similar duplicate with 403.
            /// </summary>
            public static Error ExternalTransactionAlreadyProcessed =
                new Error(15001, "The external transaction has already been processed.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 15010 is the economy form of a credit failure. Purchases.CannotCreditRolls
            /// (12002) uses 409 for its own case.
            /// </summary>
            public static Error CannotCreditQuantity =
                new Error(15010, "Cannot credit quantity purchased.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 15011 and 15021 both refuse a debit that the balance cannot cover. Only the
            /// code separates them, since both use 400.
            /// </summary>
            public static Error InsufficientFunds =
                new Error(15011, "Insufficient funds.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This rejects zero only. The message says nothing about negative quantities.
            /// </summary>
            public static Error QuantityMustBeNonZero =
                new Error(15020, "Quantity must not be zero.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the balance-limit form of refusing a debit, next to InsufficientFunds
            /// (15011).
            /// </summary>
            public static Error CannotDebitMoreThanCurrentBalance =
                new Error(15021, "Cannot debit more than current balance.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 15030 is for a transaction rejected by a policy. Which policy applied is not
            /// part of the error.
            /// </summary>
            public static Error TransactionRejectedByPolicy =
                new Error(15030, "The transaction was rejected by a policy.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the base for MakeInvalidCommodityPriceError, which copies its ErrorCode and
            /// Message. Changing this entry changes every error that method builds.
            /// </summary>
            public static Error InvalidCommodityPrice =
                new Error(15050, "Invalid commodity price", HttpStatusCode.BadRequest);

            /// <summary>
            /// Builds a new Error each call. It takes the code and text from InvalidCommodityPrice
            /// and appends the caller's details, so the fixed part and the details share one
            /// message. The status is written out here rather than copied, so it stays 400 even if
            /// the base entry's status changes.
            /// </summary>
            public static Error MakeInvalidCommodityPriceError(string messages)
            {
                // With messages set to "below zero", the result has code 15050 and the text
                // "Invalid commodity price below zero". A null messages becomes an empty string
                // under interpolation, giving the base text with a trailing space.
                return new Error(InvalidCommodityPrice.ErrorCode, $"{InvalidCommodityPrice.Message} {messages}", HttpStatusCode.BadRequest);
            }

            /// <summary>
            /// Builds a new Error each call with code 15060 and 400. The default text applies only
            /// when the argument is left out; an explicit null or empty string is passed through as
            /// the message unchanged.
            /// </summary>
            public static Error InvalidRedeemableCommodity(string message = "The specified commodity is not valid for redemption.")
            {
                // Only the message varies between calls, so every result shares code 15060 and can
                // be matched on that code.
                return new Error(15060, message, HttpStatusCode.BadRequest);
            }

            /// <summary>
            /// Code 15061 is for the case where no commodity at all can be redeemed.
            /// InvalidRedeemableCommodity (15060) is for one specific commodity that is refused.
            /// </summary>
            public static Error NoRedeemableCommoditiesAvailable =
                new Error(15061, "No redeemable commodities are available.", HttpStatusCode.BadRequest);
        }

        #endregion

        #region AdOps

        /// <summary>
        /// Codes 16000 to 16003, all with 400. ExternalAnalytics below uses the same numeric band.
        /// </summary>
        public static class AdOps
        {
            /// <summary>
            /// Code 16000 with the same text and status as ExternalAnalytics.BundleNotSupported. A
            /// client that receives 16000 cannot tell from the code which class produced it.
            /// </summary>
            public static Error BundleNotSupported =
                new Error(16000, "Bundle not supported for this ad tracking", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16001 is for an install-tracking reply that could not be used.
            /// </summary>
            public static Error BadInstallTrackingResponse =
                new Error(16001, "Bad install tracking response", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16002 is for a provider that has not enabled tracking, as opposed to a bundle
            /// that has no tracking support (16000).
            /// </summary>
            public static Error TrackingNotEnabled =
                new Error(16002, "Tracking not enabled for this ad provider", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16003 is for a request with no SiteId, the only missing-field check in AdOps.
            /// </summary>
            public static Error MissingSiteId =
                new Error(16003, "Missing SiteId", HttpStatusCode.BadRequest);
        }

        #endregion
         #region Email

        /// <summary>
        /// Code 17000 uses 500 for a failure during verification, while 17001 uses 400 for a send
        /// that did not go through.
        /// </summary>
        public static class Email
        {
            /// <summary>
            /// This marks a verification failure as a server fault with 500, unlike UnableToSend
            /// next to it.
            /// </summary>
            public static Error ErrorDuringEmailVerification =
                new Error(17000, "Error during email verification", HttpStatusCode.InternalServerError);

            public static Error UnableToSend =
                new Error(17001, "Unable to send email", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Client State

        /// <summary>
        /// Holds a single not-found entry, 18000, with 404.
        /// </summary>
        public static class ClientState
        {
            public static Error StateNotFound =
                new Error(18000, "Client State Not Found", HttpStatusCode.NotFound);
        }
        #endregion

      #region Autologin
        /// <summary>
        /// Every entry here carries 200 OK, so the HTTP status line reports success. The outcome
        /// must be read from ErrorCode, which runs 19000, 19002, 19003, 19004 and 19005.
        /// </summary>
        public static class Autologin
        {
            /// <summary>
            /// Code 19000 is for the case where no device matched at all. NoUniqueDeviceMatch
            /// (19002) is the case where more than one candidate remains.
            /// </summary>
            public static Error NoDeviceMatch =
                new Error(19000, "No Devices Matched", HttpStatusCode.OK);

            /// <summary>
            /// Code 19002 is for devices that matched but did not narrow to one. Like the rest of
            /// the class, it reports 200.
            /// </summary>
            public static Error NoUniqueDeviceMatch =
                new Error(19002, "No Unique Device Found for User", HttpStatusCode.OK);

            /// <summary>
            /// Code 19003 is for device details that could not be used in the match. The message
            /// names MAC and UDID.
            /// </summary>
            public static Error InvalidDeviceInfo =
                new Error(19003, "Invalid MAC or UDID", HttpStatusCode.OK);

            /// <summary>
            /// Code 19004 stops the automatic sign-in for a guest account, still with status 200.
            /// </summary>
            public static Error UserIsGuest =
                new Error(19004, "User is a guest.", HttpStatusCode.OK);

            /// <summary>
            /// Code 19005 is for an automatic sign-in cut short because a login or account creation
            /// started meanwhile.
            /// </summary>
            public static Error Aborted =
                new Error(19005, "Autologin aborted because login or create started.", HttpStatusCode.OK);
        }
        #endregion

        #region Fingerprinting
        /// <summary>
        /// Like Autologin, both entries carry 200 OK. The outcome is read from codes 20000 and
        /// 20001.
        /// </summary>
        public static class Fingerprinting
        {
            /// <summary>
            /// Code 20000 is for a fingerprint that matched nothing. It is reported with 200, not a
            /// failure status.
            /// </summary>
            public static Error NoFingerprintMatch =
                new Error(20000, "No fingerprint match", HttpStatusCode.OK);

            /// <summary>
            /// Code 20001 is for a fingerprint that has already been used for a match.
            /// </summary>
            public static Error FingerprintAlreadyMatched =
                new Error(20001, "Fingerprint already matched", HttpStatusCode.OK);
        }
        #endregion

        #region Campaign
        /// <summary>
        /// Codes 21001 to 21003, all with 400.
        /// </summary>
        public static class Campaign
        {
            /// <summary>
            /// Code 21001 is for a campaign code that matches nothing. It uses 400 rather than 404.
            /// </summary>
            public static Error InvalidCampaignCode =
                new Error(21001, "Invalid campaign code", HttpStatusCode.BadRequest);
            /// <summary>
            /// The group rule allows one enrolment per campaign group. Code 21002 refuses a second
            /// one in the same group.
            /// </summary>
            public static Error AlreadyEnrolledInCampaignGroup =
                new Error(21002, "User is already enrolled in a campaign in the same group.", HttpStatusCode.BadRequest);
			/// <summary>
			/// Code 21003 is for a campaign that exists but has ended.
			/// </summary>
			public static Error CampaignExpired =
				new Error(21003, "This campaign has expired.", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Pictures
        /// <summary>
        /// Holds one entry, 22001, for an image whose domain is refused.
        /// </summary>
        public static class Pictures
        {
            public static Error InvalidImageDomain =
                new Error(22001, "Invalid Image Domain", HttpStatusCode.BadRequest);
        }

        #endregion

			#region Offerwall
	        /// <summary>
	        /// Codes 23001, 23002, 23004 and 23005. Request validation and signature failures use
	        /// 403; reward problems use 400.
	        /// </summary>
	        public static class Offerwall
		    {
			    /// <summary>
			    /// Code 23001 is for a reward amount that is refused. The valid range is not held
			    /// here.
			    /// </summary>
			    public static Error InvalidRewardAmount =
				    new Error(23001, "Invalid Reward Amount", HttpStatusCode.BadRequest);

			    /// <summary>
			    /// Code 23002 is for a credit that failed. Its message is the name itself, without
			    /// spaces.
			    /// </summary>
			    public static Error ErrorCreditingUser =
				    new Error(23002, "ErrorCreditingUser", HttpStatusCode.BadRequest);

			    /// <summary>
			    /// Code 23004 uses 403, treating a bad signature as a refused caller rather than
			    /// bad input.
			    /// </summary>
			    public static Error InvalidSignature =
				    new Error(23004, "Invalid Signature", HttpStatusCode.Forbidden);

			    /// <summary>
			    /// Code 23005 is the broader form of InvalidSignature, for a request whose
			    /// validation could not be completed.
			    /// </summary>
			    public static Error UnableToValidateRequest =
				    new Error(23005, "Unable to validate request", HttpStatusCode.Forbidden);
	        }

		    #endregion

		    #region PromoLaunch
            public static class PromoLaunch
		    {
			    /// <summary>
			    /// Code 24001 is for a filter file URL that is refused, with 400.
			    /// </summary>
			    public static Error InvalidFilterFileUrl =
				    new Error(24001, "Invalid filter file URL", HttpStatusCode.BadRequest);

				public static Error OnlyAbleToDeleteNotLaunchedPromos =
					new Error(24002, "You are only able to delete promos that are in the ", HttpStatusCode.BadRequest);
		    }
#endregion

        #region Tournaments
        /// <summary>
        /// Codes 25001 to 25019 are consecutive. Most use 400. Not-found cases (25001, 25008,
        /// 25010) use 404, TournamentGameNotPlayable uses 409, and NoLeaderboardRankConfig uses
        /// 500.
        /// </summary>
        public static class Tournaments
        {
            /// <summary>
            /// This is a 404 for the tournament itself. TournamentNotAvailable (25002) is for one
            /// that exists but cannot be used.
            /// </summary>
            public static Error TournamentNotFound =
                new Error(25001, "Tournament not found", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 25002 is for a tournament that exists but is not open. It uses 400 rather than
            /// 404.
            /// </summary>
            public static Error TournamentNotAvailable =
                new Error(25002, "Tournament is not available", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// The message names one likely cause, a tournament tied to another game. The code is
            /// the same whatever the cause.
            /// </summary>
            public static Error InvalidTournament =
                new Error(25003, "Tournament is invalid (may be associated with a different game)", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 25004 is for a game that is not tied to any tournament when one was expected.
            /// </summary>
            public static Error NotTournamentGame =
                new Error(25004, "Not a tournament game", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the tournament form of a price check. RankedPlay.ExpectedPriceMismatch
            /// (54002) uses 400 as well, while PvPWagering.ExpectedWagerMismatch (54101) uses 409.
            /// </summary>
            public static Error ExpectedPriceMismatch =
                new Error(25005, "The expected price does not match the price to enter the tournament", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 25006 is for an entry refused once the entry limit is reached. The limit value
            /// is not held here.
            /// </summary>
            public static Error ExceededEntryLimit =
                new Error(25006, "Tournament entry limit has been reached", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 25007 is for an entry that arrives after the cutoff time, separate from a
            /// tournament that is not available.
            /// </summary>
            public static Error PastCutoff =
                new Error(25007, "Past the tournament cutoff time", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Code 25008 is a 404 for the player record in a tournament, separate from the
            /// tournament (25001) and the game (25010).
            /// </summary>
            public static Error TournamentPlayerNotFound =
                new Error(25008, "Tournament player doesn't exist", HttpStatusCode.NotFound);
            
            /// <summary>
            /// This is the only 409 in Tournaments. It mirrors Turns.GameNotPlayable (6003), which
            /// also uses 409.
            /// </summary>
            public static Error TournamentGameNotPlayable =
                new Error(25009, "Tournament game is not playable", HttpStatusCode.Conflict);
            
            /// <summary>
            /// Code 25010 is a 404 for the game record in a tournament.
            /// </summary>
            public static Error TournamentGameNotFound =
                new Error(25010, "Tournament game doesn't exist", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 25011 is for the device, not the tournament. It uses 400 rather than 403.
            /// </summary>
            public static Error TournamentsNotSupported =
                new Error(25011, "Tournaments are not supported on this device", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 25012 is for a commodity that cannot be used to pay the entry.
            /// </summary>
            public static Error InvalidEntryCommodity =
                new Error(25012, "You cannot use the requested commodity to enter the tournament", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 25013 to 25015 deal with score tags: too many, too few for leaderboard data,
            /// and tags with illegal content.
            /// </summary>
            public static Error TooManyTags =
                new Error(25013, "You have specified too many tags for the score", HttpStatusCode.BadRequest);

            /// <summary>
            /// The message sets the lower bound at one tag for leaderboard requests.
            /// </summary>
            public static Error TooFewTags =
                new Error(25014, "You must specify at least one tag to get leaderboard data", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// The message names two rules, no blank tags and no separator character. Both fall
            /// under this single code.
            /// </summary>
            public static Error IllegalTags =
                new Error(25015, "One or more of the tags specified are illegal - tags can't be blank or contain the separator character", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// This is the only 500 in Tournaments. It marks bad or missing rank configuration as a
            /// server fault.
            /// </summary>
            public static Error NoLeaderboardRankConfig =
                new Error(25016, "Bad or missing LeaderboardRankConfigId", HttpStatusCode.InternalServerError);
            
            /// <summary>
            /// Code 25017 is specific to premium tournaments, for a user who did not pay the ante.
            /// </summary>
            public static Error DidNotPayAnte =
                new Error(25017, "The user did not pay the ante for this premium tournament", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Code 25018 is for tournament metadata that names no score config.
            /// TieredScores.NoConfigForName (48001) is for a name that matches no config.
            /// </summary>
            public static Error NoTieredScoreConfig =
                new Error(25018, "There is no TieredScoreConfig named in the Tournament Metadata", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Code 25019 is the last Tournaments code, for standings that could not be read.
            /// </summary>
            public static Error UnableToRetrieveStandings =
                new Error(25019, "Unable to retrieve Leaderboard Rank Standings for Tournament", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Achievements
        /// <summary>
        /// Codes 26001 to 26006 are consecutive, all with 400.
        /// </summary>
        public static class Achievements
        {
            /// <summary>
            /// Code 26001 is for a request that carries no progress value.
            /// </summary>
            public static Error NoProgressSupplied =
                new Error(26001, "No progress was supplied", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// One code covers an achievement that does not exist and one that is not valid for the
            /// game in question.
            /// </summary>
            public static Error InvalidAchievement =
                new Error(26002, "The achievement does not exist or is not valid for this game.", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Codes 26003 and 26005 both concern buying an achievement with coins. This one is for
            /// an achievement that has no price at all.
            /// </summary>
            public static Error AchievementDoesNotHavePrice =
                new Error(26003, "Cannot unlock this achievement with coins.", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Code 26004 is for an achievement already complete, so no further progress or unlock
            /// is accepted.
            /// </summary>
            public static Error AchievementAlreadyComplete =
                new Error(26004, "This achievement is already complete.", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Code 26005 is for a purchasable achievement whose cost the user cannot pay.
            /// </summary>
            public static Error UnableToDebitCost =
                new Error(26005, "The user does not have the needed coins to unlock this achievement.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 26006 applies to daily achievements on a day they are not active.
            /// </summary>
            public static Error DailyAchievementNotActiveToday = new Error(26006, "This achievement is not active today.", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Bots

        /// <summary>
        /// Codes 27001 to 27004. CannotPlayTurn uses 500; the others use 400.
        /// </summary>
        public static class Bots
        {
            /// <summary>
            /// A bot that fails to play its turn is treated as a server fault, with 500.
            /// </summary>
            public static Error CannotPlayTurn =
                new Error(27001, "Bot could not play turn", HttpStatusCode.InternalServerError);

            /// <summary>
            /// Code 27002 is for a bot request made without the bot start context it requires.
            /// </summary>
            public static Error BotRequestMustHaveBotRequestStartContext =
                new Error(27002, "Bot requests must have start context that is a bot request context.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 27003 is for a game where bots are turned off.
            /// </summary>
            public static Error BotsAreDisabledForGame =
                new Error(27003, "Bots are disabled for game", HttpStatusCode.BadRequest);

            /// <summary>
            /// Same text as Turns.GameNotPlayable but with 400 instead of 409. The code, 27004,
            /// marks it as coming from the bot path.
            /// </summary>
            public static Error GameNotPlayable =
                new Error(27004, "The game is not in a playable state", HttpStatusCode.BadRequest);
        }
        #endregion
      
        #region External Analytics
        /// <summary>
        /// Uses the same 16000 band as AdOps. Codes 16000 to 16002 appear in both classes, and
        /// 16004 to 16009 appear only here. BundleNotSupported matches the AdOps entry in code,
        /// text and status.
        /// </summary>
        public static class ExternalAnalytics
        {
            public static Error BundleNotSupported =
                new Error(16000, "Bundle not supported for this ad tracking", HttpStatusCode.BadRequest);

            /// <summary>
            /// Shares code 16001 with AdOps.BadInstallTrackingResponse but has its own message. A
            /// client can only separate the two by the text.
            /// </summary>
            public static Error BadResponse =
                new Error(16001, "Bad external analytics call response", HttpStatusCode.BadRequest);

            /// <summary>
            /// Shares code 16002 with AdOps.TrackingNotEnabled. The message speaks of analytics
            /// instead of tracking.
            /// </summary>
            public static Error AnalyticsNotEnabled =
                new Error(16002, "Analytics not enabled for this provider", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 16004 and 16005 are for invalid configuration. This one is general; the next
            /// is for the HasOffers config.
            /// </summary>
            public static Error InvalidAnalyticsConfig =
                new Error(16004, "Invalid Config for Analytic", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the HasOffers-specific form of InvalidAnalyticsConfig.
            /// </summary>
            public static Error InvalidHasOffersAnalyticsConfig =
                new Error(16005, "Invalid HasOffers Config for Analytic", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16006 is for an event type that has no support.
            /// </summary>
            public static Error AnalyticEventNotSupported =
                new Error(16006, "Analytic Event Not Supported", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16007 is for an event whose count did not trigger.
            /// </summary>
            public static Error AnalyticEventCountNotTriggered =
                new Error(16007, "Analytic Event Count Not Triggered", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 16008 is for an event message that is refused.
            /// </summary>
            public static Error InvalidEventMessage =
                new Error(16008, "Invalid Event Message", HttpStatusCode.BadRequest);

            /// <summary>
            /// Shares the simple name InvalidUserId with Parameters, but uses 16009 and 400 instead
            /// of 1004 and 404.
            /// </summary>
            public static Error InvalidUserId =
                new Error(16009, "Invalid userId", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Questions
        /// <summary>
        /// Holds one entry, 29000, for question data that is refused.
        /// </summary>
        public static class Questions
        {
            public static Error InvalidUgcQuestionData =
                new Error(29000, "Invalid Ugc Question Data", HttpStatusCode.BadRequest);
        }
        #endregion

        #region CMS/Error

        /// <summary>
        /// Codes run from 30000 to 30013. Every entry uses 400, including ContentNotFound, so
        /// missing content is not signalled with 404 here.
        /// </summary>
        public static class CMS
        {
            /// <summary>
            /// A 400 for content that cannot be found. Support.NoContentFound (33000) uses the same
            /// status.
            /// </summary>
            public static Error ContentNotFound =
                new Error(30000, "Content not found.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 30001 and 30002 are for a game and a channel that are not valid choices.
            /// </summary>
            public static Error InvalidGameSelection =
                new Error(30001, "Invalid Game Selection.", HttpStatusCode.BadRequest);

            public static Error InvalidChannelSelection =
                new Error(30002, "Invalid Channel Selection.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30003 is the combined form for a copy-all request with a bad game, channel or
            /// language. The message does not say which one.
            /// </summary>
            public static Error InvalidCopyAllBadParam =
                new Error(30003, "Invalid Game and/or Channel and/or Language", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30004 is for a channel lookup where the search parameters are not complete.
            /// </summary>
            public static Error IncompleteChannelSearchParams =
                new Error(30004, "Unable to retrieve channel - incomplete params", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30005 is for a failure while filling content variables into the text.
            /// </summary>
            public static Error UnableToRenderMessage =
                new Error(30005, "Unable to render content with variables", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 30006 to 30008 are the channel-creation checks: already existing, bad
            /// variables, and an invalid channel.
            /// </summary>
            public static Error ChannelAlreadyExists =
                new Error(30006, "Unable to create - Channel already exists", HttpStatusCode.BadRequest);

            public static Error ChannelVariablesNotValid =
                new Error(30007, "Unable to create - Channel variables is not valid", HttpStatusCode.BadRequest);

            public static Error ChannelNotValid =
                new Error(30008, "Unable to create - Channel not valid", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 30009 and 30010 are the content-message checks on creation: empty text, or
            /// text with an invalid character.
            /// </summary>
            public static Error ContentMessageIsEmpty =
                new Error(30009, "Unable to create - Content Message is empty", HttpStatusCode.BadRequest);

            public static Error ContentMessageHasInvalidCharacter =
                new Error(30010, "Unable to create - Content Message has invalid character", HttpStatusCode.BadRequest);

            public static Error ContentVariantNameIsEmpty =
                new Error(30010, "Unable to create - Content Variant Name is empty", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30011 is the variant-name form of the invalid-character check.
            /// </summary>
            public static Error ContentVariantNameHasInvalidCharacter =
                new Error(30011, "Unable to create - Content Variant Name has invalid character", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30012 is for a failed save, separate from the validation checks before it.
            /// </summary>
            public static Error UnableToSaveContent =
                new Error(30012, "Unable to save Content", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 30013 is for template variables in the message that are invalid, found when
            /// saving.
            /// </summary>
            public static Error ContentMessageHasInvalidTemplateVariables =
                new Error(30013,
                    "Unable to save Content - Message has invalid template variable",
                    HttpStatusCode.BadRequest);
            
        }
        #endregion

        #region Device
        /// <summary>
        /// Codes 31001 to 31003, all with 400.
        /// </summary>
        public static class Device
        {
            /// <summary>
            /// Code 31001 is for deleting the device's geo records only. 31002 is for the device,
            /// and 31003 is for both at once.
            /// </summary>
            public static Error ErrorDeletingDeviceGeo =
                new Error(31001, "Unable to delete Device Geo", HttpStatusCode.BadRequest);

            public static Error ErrorDeletingDevice =
                new Error(31002, "Unable to delete Device", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the combined case, for when both the device and its geo records could not be
            /// deleted.
            /// </summary>
            public static Error ErrorDeletingDeviceAndGeos =
                new Error(31003, "unable to delete Device and Device Geo", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Single Player Campaign

        /// <summary>
        /// Codes split into two bands. 32000 to 32028 cover building and editing maps, levels,
        /// costs, awards and unlock requirements. 32101 to 32105 cover play-time checks such as
        /// level status and entry fees. All use 400 except LevelNotFound, which uses 404.
        /// </summary>
        public static class SinglePlayer
        {
            /// <summary>
            /// Codes 32000 and 32001 are the basic create failures, for the map and the level.
            /// </summary>
            public static Error UnableToCreateMap =
                new Error(32000, "Unable to create MapTable record", HttpStatusCode.BadRequest);
            
            public static Error UnableToCreateLevel =
                new Error(32001, "Unable to create LevelTable record", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 32002 is generic and gives no hint which query failed.
            /// </summary>
            public static Error UnableToQuery =
                new Error(32002, "Unable to query for data", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 32003 and 32004 use 400 for a map or level that does not exist. LevelNotFound
            /// (32101) in the play band uses 404.
            /// </summary>
            public static Error MapDoesNotExist =
                new Error(32003, "Map doesn't exist", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the editing-side level lookup, separate from the 404 form at 32101.
            /// </summary>
            public static Error LevelDoesNotExist =
                new Error(32004, "Level doesn't exist", HttpStatusCode.BadRequest);

            public static Error UnableToCreateUnlockReq =
                new Error(32005, "Unable to create MapUnlockTable record", HttpStatusCode.BadRequest);

            public static Error UnableToCreateMapAward =
                new Error(32006, "Unable to create MapAwardTable record", HttpStatusCode.BadRequest);

            /// <summary>
            /// This has the same text as UnableToCreateEntryCost (32010). Only the code separates
            /// them.
            /// </summary>
            public static Error UnableToCreateLevelEntryCost =
                new Error(32007, "Unable to create LevelEntryCost record", HttpStatusCode.BadRequest);

            public static Error UnableToCreateLevelAward =
                new Error(32008, "Unable to create LevelAwardTable record", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 32009 is raised for an insert of the base award type as opposed to a specific
            /// award table.
            /// </summary>
            public static Error CannotInsertTypeOfAwardTableBase =
                new Error(32009, "Unable to create AwardTableBase record", HttpStatusCode.BadRequest);

            /// <summary>
            /// Same text as 32007, with its own code, 32010.
            /// </summary>
            public static Error UnableToCreateEntryCost =
                new Error(32010, "Unable to create LevelEntryCost record", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 32011 has the same simple name and text as ReleaseManagement.ValidationFailed
            /// (43006), but its own number.
            /// </summary>
            public static Error ValidationFailed =
                new Error(32011, "Validation Failed", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 32012 and 32013 are for a map or level that is referenced but does not exist.
            /// </summary>
            public static Error ParentMapDoesNotExist =
                new Error(32012, "Parent Map doesn't exist", HttpStatusCode.BadRequest);

            public static Error ToCompleteMapDoesNotExist =
                new Error(32013, "To Complete Map doesn't exist", HttpStatusCode.BadRequest);

            public static Error ToCompleteLevelDoesNotExist =
                new Error(32013, "To Complete Level doesn't exist", HttpStatusCode.BadRequest);

            public static Error UnableToCreateCommodityForMap =
                new Error(32015, "Unable to create commodity for map", HttpStatusCode.BadRequest);

            public static Error EntryCostDoesNotExist =
                new Error(32016, "Entry Cost doesn't exist", HttpStatusCode.BadRequest);

            public static Error UnableToDeleteEntryCost =
                new Error(32017, "Unable to delete entry cost", HttpStatusCode.BadRequest);

            public static Error AwardDoesNotExist =
                new Error(32018, "Award does not exist", HttpStatusCode.BadRequest);

            public static Error UnableToDeleteAward =
                new Error(32019, "Unable to delete award", HttpStatusCode.BadRequest);

            public static Error UnlockRequirementeDoesNotExist =
                new Error(32020, "Unlock requirement does not exist", HttpStatusCode.BadRequest);

            public static Error UnableToDeleteUnlockRequirement =
                new Error(32021, "Unable to delete unlock requirement", HttpStatusCode.BadRequest);

            public static Error CannotInsertTypeOfUnlockRequirementTable =
                new Error(32022, "Unable to create UnlockRequirementTable record", HttpStatusCode.BadRequest);

            public static Error UnlockCommodityDoesNotExist =
                new Error(32023, "Commodity doesn't exist", HttpStatusCode.BadRequest);

            /// <summary>
            /// Requirements added together must all be Optional or all be Required. A mixed set is
            /// refused with this code.
            /// </summary>
            public static Error UnlockRequirementOptionalTypeMismatch =
                new Error(32024, "Unable to add unlock requirement: you can only add all Optional or all Required requirements", HttpStatusCode.BadRequest);

            public static Error EntryCostCommodityDoesNotExist =
                new Error(32025, "Entry Cost Commodity doesn't exist", HttpStatusCode.BadRequest);

            public static Error AwardCommodityDoesNotExist =
                new Error(32026, "Award Commodity doesn't exist", HttpStatusCode.BadRequest);

            /// <summary>
            /// Only one pay-type unlock requirement may exist. The message points the user to set
            /// pricing instead of adding another.
            /// </summary>
            public static Error UnlockRequirementTypePayAlreadyExists =
                new Error(32027, "Only one unlock requirement of type pay can exist - please set pricing", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 32028 requires that a map or level be tied to a release before it is accepted.
            /// </summary>
            public static Error ReleaseRequired =
                new Error(32028, "Map/Level must be associated with a release", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// This is the only 404 in SinglePlayer. It opens the 321xx play-time band.
            /// </summary>
            public static Error LevelNotFound =
                new Error(32101, "Level not found", HttpStatusCode.NotFound);
            
            /// <summary>
            /// Code 32102 is for a level status change that is not allowed.
            /// </summary>
            public static Error InvalidTransition =
                new Error(32102, "Invalid level status transition", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// Codes 32103 and 32104 cover the entry cost: none chosen, or one the player cannot
            /// pay.
            /// </summary>
            public static Error YouMustChooseAnEntryCost =
                new Error(32103, "You must choose a valid entry cost", HttpStatusCode.BadRequest);
            
            /// <summary>
            /// This is the balance side of the entry-fee check, after a valid cost has been chosen.
            /// </summary>
            public static Error YouDoNotHaveTheEntryFee =
                new Error(32104, "You do not have the needed entry fee to start this level", HttpStatusCode.BadRequest);
            /// <summary>
            /// Code 32105 is for an unlock expression that references requirements that are not
            /// valid. The Portal codes 35012 to 35016 cover the form of such expressions.
            /// </summary>
            public static Error UnlockExpressionInvalidUnlocks =
                new Error(32105, "Unlock Expression references invalid unlock requirements", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Support

        /// <summary>
        /// Codes 33000 and 33001, both with 400.
        /// </summary>
        public static class Support
        {
            public static Error NoContentFound =
                new Error(33000, "No Content Found", HttpStatusCode.BadRequest);

            /// <summary>
            /// Content with children cannot be deleted. Code 33001 refuses the delete rather than
            /// removing the children.
            /// </summary>
            public static Error CannotDeleteContentHasChildren =
                new Error(33001, "Unable to Delete, Content has children", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Phantom
        /// <summary>
        /// Holds one rule, 34000: a game must start with a phantom context.
        /// </summary>
        public static class Phantom
        {
            public static Error GamesMustStartWithPhantomContext =
                new Error(34000, "Games must be started with a phantom context.", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Portal

        /// <summary>
        /// Codes run from 35000 to 35018, all with 400 except SdkConfigNotFound, which uses 404.
        /// </summary>
        public static class Portal
        {
            public static Error UserAccountDoesNotExist =
                new Error(35000, "User account does not exist.", HttpStatusCode.BadRequest);

            public static Error EmailCodeIsNotValid =
                new Error(35001, "Email code is not valid.", HttpStatusCode.BadRequest);

            public static Error IncorrectUserAccount =
                new Error(35002, "Invalid user account.", HttpStatusCode.BadRequest);

            public static Error UserAlreadyExistsWithEmail =
                new Error(35003, "An account already exists with that email.", HttpStatusCode.BadRequest);

            public static Error EmailMustBeValid =
                new Error(35004, "Email must be valid.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Wrong portal credentials use 400. Sessions.InvalidLogin (4001) uses 403 for game
            /// logins.
            /// </summary>
            public static Error IncorrectCredentials =
                new Error(35005, "Username/password are not correct.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 35006 is the portal's permission refusal. It uses 400 rather than 403.
            /// </summary>
            public static Error InvalidPermissionForAction =
                new Error(35006, "User does not have valid permissions.", HttpStatusCode.BadRequest);

            public static Error AppDoesNotExist =
                new Error(35007, "App does not exist.", HttpStatusCode.BadRequest);

            public static Error UserAccountIsNotActive =
                new Error(35008, "User account is not active.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 35009 and 35010 both concern a missing sdk config. The first uses 400 and the
            /// second uses 404, so the choice between them sets the status.
            /// </summary>
            public static Error SdkConfigDoesNotExist =
                new Error(35009, "Sdk Config Does Not Exist.", HttpStatusCode.BadRequest);

            public static Error SdkConfigNotFound =
                new Error(35010, "Sdk Config Not Found.", HttpStatusCode.NotFound);

            /// <summary>
            /// Code 35011 is for a single player world that failed validation before saving.
            /// </summary>
            public static Error WorldSaveValidationFailed =
                new Error(35011, "Validation failed for Single Player World", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 35012 to 35016 check the written form of unlock expressions: nested brackets,
            /// arguments, operators, bracket balance and overall shape.
            /// </summary>
            public static Error UnlockReqNestedParens =
                new Error(35012, "Nested Parenthesis not allowed", HttpStatusCode.BadRequest);

            /// <summary>
            /// The message lists the allowed argument kinds: an integer, a Level Progression, or an
            /// operator.
            /// </summary>
            public static Error UnlockReqInvalidArgument =
                new Error(35013, "Invalid argument- Must be integer, Level Progression, or Operator.", HttpStatusCode.BadRequest);

            /// <summary>
            /// All operators inside one clause must be the same. A clause with mixed operators gets
            /// 35014.
            /// </summary>
            public static Error UnlockReqMismatchedOperator =
                new Error(35014, "Operators must match in a clause.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 35015 is for a bracket statement that is badly formed. Nested brackets are
            /// refused separately by 35012.
            /// </summary>
            public static Error UnlockReqMalformedParens =
                new Error(35015, "Malformed parenthesis statement.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 35016 is the broad check on the shape of the whole expression.
            /// </summary>
            public static Error UnlockReqMalformedExpression =
                new Error(35016, "Malformed unlock expression statement.", HttpStatusCode.BadRequest);

            public static Error BatchUnlockReqsUpdateFailed =
                new Error(35016, "Batch update of unlock requirements failed.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 35017 is for a batch add that failed, separate from the batch update.
            /// </summary>
            public static Error BatchUnlockReqsAddFailed =
                new Error(35017, "Batch add of unlock requirements failed.", HttpStatusCode.BadRequest);

            /// <summary>
            /// The allowed domain is fixed in the message text. Nothing here ties it to the
            /// environment check.
            /// </summary>
            public static Error EmailDomainNotValidOnNonProduction =
                new Error(35018, "Only emails from company.example domain are valid on non-production.", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Facebook Chat Service

        /// <summary>
        /// Codes 36001 to 36006, all with 400.
        /// </summary>
        public static class FacebookChatService
        {
            public static Error UserDoesNotHaveGame =
                new Error(36001, "User does not have game", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 36002 and 36003 come in sequence: no token at all, then a token that lacks the
            /// xmpp_login permission.
            /// </summary>
            public static Error UserDoesNotHaveFbat =
                new Error(36002, "User does not have a facebook access token", HttpStatusCode.BadRequest);

            public static Error UserDoesNotHaveXmppPermission =
                new Error(36003, "User does not have the xmpp_login permission", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 36004 is for the application, not the user. It covers a missing Facebook
            /// configuration.
            /// </summary>
            public static Error ApplicationDoesNotHaveConfig =
                new Error(36004, "The application does not have facebook configuration", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 36005 and 36006 cover chat failures after the checks pass: login to the chat
            /// service, then listing friends.
            /// </summary>
            public static Error UnableToLoginToChat =
                new Error(36005, "Error logging into facebook chat service", HttpStatusCode.BadRequest);

            public static Error UnableToGetFriends =
                new Error(36006, "Unable to list friends", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Blob Store

        /// <summary>
        /// Holds one entry, 38001: a blob put with no body is refused with 400.
        /// </summary>
        public static class BlobService
        {
            public static Error BlobPutRequiresBody =
                new Error(38001, "Blobs must have a body", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Phone Number Service

        /// <summary>
        /// Holds one entry, 39001, for a phone number that is refused.
        /// </summary>
        public static class PhoneNumberService
        {
            public static Error InvalidPhoneNumber =
                new Error(39001, "Invalid phone number", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Data Capture Service

        /// <summary>
        /// Codes 40001 to 40004, all with 400.
        /// </summary>
        public static class DataCapture
        {
            public static Error InvalidTransactionId =
                new Error(40001, "Invalid transaction id", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 40002 is for a transaction id that exists but belongs to another user.
            /// </summary>
            public static Error TransactionDoesNotBelongToUser =
                new Error(40002, "Transaction does not belong to user", HttpStatusCode.BadRequest);

            public static Error InvalidDataCaptureType =
                new Error(40003, "Invalid data capture type", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 40004 is for a transaction that has finished capturing data and accepts no
            /// more.
            /// </summary>
            public static Error TransactionIsDoneCapturingData =
                new Error(40004, "Transaction is done capturing data", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Facebook Requests Service
        /// <summary>
        /// Codes 41001 to 41005, all with 400, including RequestNotFound.
        /// </summary>
        public static class FacebookRequests
        {
            public static Error RequestNotFound =
                new Error(41001, "Request not found.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the per-friend cooldown. AcceptedTooManyInTheLastDay (41003) is the daily
            /// cap across all friends.
            /// </summary>
            public static Error CannotAcceptRequestBecauseYouHaveAlreadyAcceptedARequestFromThisFriendInTheCooldownPeriod =
                new Error(41002, "You cannot accept this request because you have already accepted a request from this friend too recently.", HttpStatusCode.BadRequest);

            /// <summary>
            /// The window of 24 hours appears only in the message text.
            /// </summary>
            public static Error AcceptedTooManyInTheLastDay =
                new Error(41003, "You have already accepted too many requests in the last 24 hours.", HttpStatusCode.BadRequest);

            /// <summary>
            /// This refuses a status change when the stored status is not the expected one. It uses
            /// 400 rather than 409.
            /// </summary>
            public static Error CannotUpdateStatusBecauseExpectedStatusWasNotThere =
                new Error(41004, "We cannot update the request status because the existing status does not match what is expected.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 41005 is for a request that is not active and cannot be accepted.
            /// </summary>
            public static Error CannotAcceptInactiveRequest =
                new Error(41005, "Cannot accept an inactive request.", HttpStatusCode.BadRequest);
        }
        #endregion

        #region Social Aid Service
        /// <summary>
        /// Codes 42001 to 42004, all with 400.
        /// </summary>
        public static class SocialAid
        {
            /// <summary>
            /// The social aid system requires a Facebook-linked account. Without one, code 42001 is
            /// returned.
            /// </summary>
            public static Error UserMustHaveFacebookAccount =
                new Error(42001, "Users must have a facebook linked account to use the social aid system.", HttpStatusCode.BadRequest);

            /// <summary>
            /// The system accepts only requests of its own type. Other kinds of Facebook request
            /// get 42002.
            /// </summary>
            public static Error InvalidFacebookRequestType =
                new Error(42002, "The social aid system can only accept requests from the social aid system.", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 42003 is for a commodity key that is already in use.
            /// </summary>
            public static Error SocialAidCommodityAlreadyExists =
                new Error(42003, "Social aid commodity already exists with that key.", HttpStatusCode.BadRequest);

            public static Error NoSocialAidAvailable =
                new Error(42004, "No social aid available", HttpStatusCode.BadRequest);
        }

        #endregion

         #region Release Management
        public static class ReleaseManagement
        {
            /// <summary>
            /// Codes 43001 to 43009 all use 400, including this not-found case.
            /// </summary>
            public static Error ReleasePackageNotFound =
                new Error(43001, "Release Package Not Found", HttpStatusCode.BadRequest);

            public static Error AlreadyReleased =
                new Error(43002, "Release Package has already been released", HttpStatusCode.BadRequest);

            public static Error NoUserCreatedBy =
                new Error(43003, "Invalid user to create Release Package", HttpStatusCode.BadRequest);

            /// <summary>
            /// The name says invalid, but the message names the one rule it covers: the name must
            /// not be empty.
            /// </summary>
            public static Error InvalidName =
                new Error(43004, "Name can not be empty", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 43003 and 43005 are for the user who creates and the user who releases a
            /// package.
            /// </summary>
            public static Error NoUserReleasedBy =
                new Error(43005, "Invalid user to release Release Package", HttpStatusCode.BadRequest);

            public static Error ValidationFailed =
                new Error(43006, "Validation Failed", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 43007 is the opposite of AlreadyReleased (43002): a package that has not been
            /// released yet.
            /// </summary>
            public static Error NotReleased =
                new Error(43007, "Release Package has not been released", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 43008 and 43009 lock a released package so that nothing can be removed from it
            /// or added to it.
            /// </summary>
            public static Error CannotRemoveFromReleasedReleasePackage =
                new Error(43008, "Cannot remove entity from already released Release Package", HttpStatusCode.BadRequest);

            public static Error CannotAddToReleasedReleasePackage =
                new Error(43009, "Cannot add entity to already released Release Package", HttpStatusCode.BadRequest);
        }
        #endregion

		#region RetentionBonus

		/// <summary>
		/// Codes 44001 to 44004. NoRetentionBonusSchedule uses 404 and the rest use 400.
		/// </summary>
		public static class RetentionBonus
		{
			public static Error NoRetentionBonusSchedule =
				new Error(44001, "No retention bonus schedule", HttpStatusCode.NotFound);

			/// <summary>
			/// Code 44002 is for a bonus for the current period that has already been claimed.
			/// </summary>
			public static Error RetentionBonusAlreadyClaimed =
				new Error(44002, "Current bonus already claimed", HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 44003 is for the credit step, separate from the claim check.
			/// </summary>
			public static Error BonusCreditTransactionFailed =
				new Error(44003, "Failed to credit bonus", HttpStatusCode.BadRequest);

			public static Error TemplateUpdateFailed =
				new Error(44004, "Failed to update template", HttpStatusCode.BadRequest);
		}

		#endregion

		#region Structured Rewards

		/// <summary>
		/// Codes 45001 to 45004, all with 400.
		/// </summary>
		public static class StructuredRewards
		{
			public static Error SequenceUpdateFailed =
				new Error(45001, "Failed to update reward sequence", HttpStatusCode.BadRequest);

			/// <summary>
			/// The match is on the Game and WorldKey pair. Code 45002 is for a pair with no
			/// sequence.
			/// </summary>
			public static Error NoMatchingRewardSequences =
				new Error(45002, "No matching structured reward sequences for the provided Game and WorldKey",
					HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 45003 is keyed on User, Game and WorldKey together. A missing progress record
			/// gets this code.
			/// </summary>
			public static Error NoUserRecord =
				new Error(45003, "No structured reward progress record exists for this User, Game, and WorldKey",
					HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 45004 is for a user at the end of a sequence. The message names resetting
			/// progress or reassigning the sequence as the way forward.
			/// </summary>
			public static Error ReachedEndOfSequence =
				new Error(45004, "User reached end of reward sequence. Must reset progress or reassign sequence to get NextReward",
					HttpStatusCode.BadRequest);
		}

		#endregion

		#region Tiered Scores
		/// <summary>
		/// Codes 48001 to 48003, all with 400.
		/// </summary>
		public static class TieredScores
		{
			public static Error NoConfigForName =
				new Error(48001, "No matching tierd score config for provided Name", HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 48002 is for a tier config that was found but is not valid, separate from a
			/// missing name (48001).
			/// </summary>
			public static Error InvalidScoreTierConfig =
				new Error(48002, "Requested ScoreTier has invalid configuration", HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 48003 is for a request and qualifier with no claimed tiers.
			/// </summary>
			public static Error NoTiersClaimed =
				new Error(48003, "User has not claimed any score tiers for the request config and qualifier",
					HttpStatusCode.BadRequest);
		}
		#endregion

		#region StatCompetition

		/// <summary>
		/// Codes 49001 and 49002, both with 400.
		/// </summary>
		public static class StatCompetition
		{
			public static Error InvalidSeasonId =
				new Error(49001, "No Stat Season found for provided seasonId", HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 49002 is for the current time, when no season is active.
			/// </summary>
			public static Error NoScheduledSeason =
				new Error(49002, "No currently active season for Stat Competition", HttpStatusCode.BadRequest);
		}
		#endregion

		#region Vanity

		/// <summary>
		/// Codes 50001 to 50005. EquipItemFailed uses 500 and VanityDiceKeyNotFound uses 404; the
		/// rest use 400.
		/// </summary>
		public static class Vanity
		{
			/// <summary>
			/// Code 50001 refuses equipping an item the user does not own.
			/// </summary>
			public static Error CannotEquipItemOwnership =
				new Error(50001, "Cannot equip a custom item that you do not own", HttpStatusCode.BadRequest);

			public static Error EquipItemFailed =
				new Error(50002, "Equip custom item failed.", HttpStatusCode.InternalServerError);

			public static Error RemoveEquippedItemFailed =
				new Error(50003, "Remove equipped custom item failed.", HttpStatusCode.BadRequest);

			public static Error InvalidVanityItem =
				new Error(50004, "Invalid custom item specified.", HttpStatusCode.BadRequest);

		    /// <summary>
		    /// This is the only 404 in Vanity, for a dice config key that is not found.
		    /// </summary>
		    public static Error VanityDiceKeyNotFound =
		        new Error(50005, "VanityDiceConfigId was not found", HttpStatusCode.NotFound);
		}
		#endregion

		#region MatchMaking

		/// <summary>
		/// Codes 51001 and 51002, both with 400.
		/// </summary>
		public static class MatchMaking
		{
			/// <summary>
			/// A user may have only one pending match in the queue. A second request gets 51001.
			/// </summary>
			public static Error UserAlreadyInQueue =
				new Error(51001, "User is already has a pending match queued", HttpStatusCode.BadRequest);

			public static Error NoMatchFound =
				new Error(51002, "No match found for user", HttpStatusCode.BadRequest);
		}
		#endregion

		#region MasterShowdown

		/// <summary>
		/// Codes 52001 to 52008. All use 409 except TowerExpired, which uses 400.
		/// </summary>
		public static class MasterShowdown
		{
			public static Error ChallengeExpired =
				new Error(52001, "The current challenge is expired.", HttpStatusCode.Conflict);

			/// <summary>
			/// Code 52002 is for a challenge that is not playable until some time passes.
			/// </summary>
			public static Error ChallengeNotYetAvailable =
				new Error(52002, "The current challenge is not yet playable until a period of time elapses.", HttpStatusCode.Conflict);

			public static Error RewindNotAllowed =
				new Error(52003, "The current game may not be be rewound.", HttpStatusCode.Conflict);

			/// <summary>
			/// Codes 52004 and 52005 cover resurrection: not offered at all, or offered but
			/// expired.
			/// </summary>
			public static Error ResurrectNotAllowed =
				new Error(52004, "Resurrection option is not available.", HttpStatusCode.Conflict);

			public static Error ResurrectExpired =
				new Error(52005, "Resurrection option is no longer available because it is expired.", HttpStatusCode.Conflict);

			/// <summary>
			/// This is the only 400 in MasterShowdown, for a tower that has expired.
			/// </summary>
			public static Error TowerExpired =
				new Error(52006, "The requested Tower has expired.", HttpStatusCode.BadRequest);

			public static Error PayAheadNotAllowed =
				new Error(52007, "Pay Ahead option is not available.", HttpStatusCode.Conflict);

			/// <summary>
			/// The message sets the rule: auto play is allowed only before the first turn.
			/// </summary>
			public static Error AutoPlayNotAllowed =
				new Error(52008, "Auto play can only be performed before playing the first turn.", HttpStatusCode.Conflict);
		}
		#endregion

		#region SitAndGo

		/// <summary>
		/// Codes 53001 to 53008. Tier and player lookups use 404, room and tier state uses 409, and
		/// a schedule request past the limit uses 400.
		/// </summary>
		public static class SitAndGo
		{
			public static Error TierNotFound =
				new Error(53001, "The requested tier does not exist.", HttpStatusCode.NotFound);

			public static Error PlayerNotFound =
				new Error(53002, "The requested SitAndGo Player does not exist.", HttpStatusCode.NotFound);

			/// <summary>
			/// Codes 53003 to 53005 are room-state refusals, all with 409: full, no retry, or
			/// closed to entries.
			/// </summary>
			public static Error RoomFull =
				new Error(53003, "The requested SitAndGo room was full.", HttpStatusCode.Conflict);

			public static Error RoomRetryNotAllowed =
				new Error(53004, "The requested SitAndGo room cannot be retried.", HttpStatusCode.Conflict);

			public static Error RoomClosedToEntries =
				new Error(53005, "The requested SitAndGo room is closed to entries.", HttpStatusCode.Conflict);

			public static Error TierNotActive =
				new Error(53006, "The requested SitAndGo tier is not currently active.", HttpStatusCode.Conflict);

			/// <summary>
			/// A retry needs at least one earlier entry into the room. Code 53007 refuses one
			/// without it.
			/// </summary>
			public static Error RetryNotAvailablePlayerNotEntered =
				new Error(53007, "Player must have entered the room at least once before retrying.", HttpStatusCode.Conflict);

			/// <summary>
			/// Code 53008 uses 400 for a request beyond the schedule limit. The limit value is not
			/// held here.
			/// </summary>
			public static Error PastMaxUpcomingSchedule =
				new Error(53008, "Requested upcoming schedule beyond max limit.", HttpStatusCode.BadRequest);
		}
		#endregion

		#region RankedPlay

		/// <summary>
		/// Codes 54001 to 54007 share the 54xxx range with PvPWagering, which starts at 54100.
		/// </summary>
		public static class RankedPlay
		{
			public static Error NoActiveSeason =
				new Error(54001, "There is no active ranked play season", HttpStatusCode.NotFound);

			/// <summary>
			/// Code 54002 is for an ante cost sent by the client that differs from the configured
			/// cost for the tier.
			/// </summary>
			public static Error ExpectedPriceMismatch =
				new Error(54002, "The expected ante cost does not match the currently configured cost for tier",
					HttpStatusCode.BadRequest);

			public static Error InvalidTierConfiguration =
				new Error(54003, "The season has an invalid tier/level configuration",
					HttpStatusCode.BadRequest);

			public static Error NoFreeAnte =
				new Error(54004, "No free ante available",
					HttpStatusCode.BadRequest);
			/// <summary>
			/// Code 54005 is for a player who has reached the cap on open games in a season.
			/// </summary>
			public static Error OpenGamesExceeded =
				new Error(54005, "Max open games in season exceeded",
					HttpStatusCode.BadRequest);

		    /// <summary>
		    /// Codes 54006 and 54007 both use 409. This one is for a game already matched to
		    /// another user.
		    /// </summary>
		    public static Error GameIsAlreadyMatched =
		        new Error(54006, "Another user has already attached to this game",
		            HttpStatusCode.Conflict);

		    public static Error UserAlreadyInGame =
		        new Error(54007, "User has already been attached to this game",
		            HttpStatusCode.Conflict);
		}
		#endregion

        #region PvPWagering

	    /// <summary>
	    /// Codes 54100 to 54126. 54100 and 54102 use 404, 54101 uses 409, 54103 uses 400, and 54104
	    /// through 54126 use 403. Many player checks have an opponent mirror with its own code.
	    /// </summary>
	    public static class PvPWagering
	    {
	        /// <summary>
	        /// This is a 404 for a wagering tier key that is not found.
	        /// </summary>
	        public static Error WageringTierNotFound = 
                new Error(54100, "Specified wagering tier key not found", HttpStatusCode.NotFound);

            /// <summary>
            /// This uses 409, while Tournaments.ExpectedPriceMismatch (25005) and
            /// RankedPlay.ExpectedPriceMismatch (54002) use 400 for their price checks.
            /// </summary>
            public static Error ExpectedWagerMismatch =
                new Error(54101, "The expected wager cost does not match the currently configured wager for tier",
                    HttpStatusCode.Conflict);

            public static Error SpecifiedOpponentNotFound =
                new Error(54102, "The specified opponent could not be found",
                    HttpStatusCode.NotFound);

            /// <summary>
            /// This is the only 400 in PvPWagering, for a missing free entry.
            /// </summary>
            public static Error NoFreeEntryAvailable =
                new Error(54103, "No free entry available",
                    HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the player-side check. OpponentFeatureDisabled (54115) is its opponent
            /// mirror.
            /// </summary>
            public static Error FeatureDisabled =
                new Error(54104, "PvP Wagering feature not enabled for this player",
                    HttpStatusCode.Forbidden);

            public static Error SpecifiedOpponentNotAcceptingPvPWageringInvites =
                new Error(54105, "The specified opponent has disabled pvp wagering invites",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Codes 54106 and 54107 limit free entry: no named opponent, and the lowest tier only.
            /// </summary>
            public static Error FreeEntryCannotBeUsedAgainstOpponent =
                new Error(54106, "You cannot specify opponent when using free entry",
                    HttpStatusCode.Forbidden);

            public static Error FreeEntryCannotBeUsedForHigherTier =
                new Error(54107, "Free entry can only be used to enter lowest tier",
                    HttpStatusCode.Forbidden);

            public static Error MaxInvitesPerDayExceeded =
                new Error(54108, "Daily cap of pvp wagering invites per day reached",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Codes 54109 to 54111 cover accepting a challenge: the game must be a wagering game,
            /// must not be accepted yet, and the one accepting must be player 2.
            /// </summary>
            public static Error CannotAcceptNonPvPWageringGame =
                new Error(54109, "You cannot accept challenge for non pvp wagering game",
                    HttpStatusCode.Forbidden);

            public static Error GameAlreadyAccepted =
                new Error(54110, "Game has already been accepted",
                    HttpStatusCode.Forbidden);

            public static Error CannotAcceptGame =
                new Error(54111, "You must be player 2 to accept game",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Codes 54112 to 54114 refuse the player for unusual activity, a ban, or cheating.
            /// 54116 to 54118 apply the same refusals to the opponent.
            /// </summary>
            public static Error UnusualActivityDetected =
                new Error(54112, "PvP Wagering feature disabled because of unusual activity by this player",
                    HttpStatusCode.Forbidden);

            public static Error BannedPlayer =
                new Error(54113, "PvP Wagering feature disabled because player is banned",
                    HttpStatusCode.Forbidden);

            public static Error CheaterPlayer =
                new Error(54114, "PvP Wagering feature disabled because player is a cheater",
                    HttpStatusCode.Forbidden);

            public static Error OpponentFeatureDisabled =
                new Error(54115, "Cannot start PvP Wagering game because feature is not enabled for this opponent",
                    HttpStatusCode.Forbidden);

            public static Error OpponentUnusualActivityDetected =
                new Error(54116, "Cannot start PvP Wagering game because of unusual activity by opponent",
                    HttpStatusCode.Forbidden);

            public static Error OpponentBanned =
                new Error(54117, "Cannot start PvP Wagering game because opponent is banned",
                    HttpStatusCode.Forbidden);

            public static Error OpponentCheater =
                new Error(54118, "Cannot start PvP Wagering game because opponent is a cheater",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Live ops tier checks come in pairs: complete (54119 and 54123), level locked (54121
            /// and 54122), and in progress (54125 and 54126).
            /// </summary>
            public static Error LiveOpsTierComplete =
                new Error(54119, "Cannot start a PVP Wagering game because player has already completed this tier",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 54120 covers both players at once, for a tier that one of them cannot use.
            /// </summary>
            public static Error TierNotAvailableToBothPlayers =
                new Error(54120, "Cannot start a PVP Wagering game because one of the players does not have access to the tier",
                    HttpStatusCode.Forbidden);

            public static Error TierLevelLocked =
                new Error(54121, "Cannot start a PVP Wagering game because player is not at a high enough level",
                    HttpStatusCode.Forbidden);

            public static Error OpponentTierLevelLocked =
                new Error(54122, "Cannot start a PVP Wagering game because opponent is not at a high enough level",
                    HttpStatusCode.Forbidden);

            public static Error OpponentLiveOpsTierComplete =
                new Error(54123, "Cannot start a PVP Wagering game because opponent has already completed this tier",
                    HttpStatusCode.Forbidden);

            /// <summary>
            /// Code 54124 is for a tier whose limited time has run out.
            /// </summary>
            public static Error TierHasExpired =
                new Error(54124, "Cannot start a PVP Wagering game because the tier has expired after a limited time",
                    HttpStatusCode.Forbidden);

            public static Error LiveOpsTierInProgress =
                new Error(54125, "Cannot start a PVP Wagering game because player already has a game for this live ops tier in progress",
                    HttpStatusCode.Forbidden);

            public static Error OpponentLiveOpsTierInProgress =
                new Error(54126, "Cannot start a PVP Wagering game because opponent already has a game for this live ops tier in progress",
                    HttpStatusCode.Forbidden);
        }
	    #endregion

        #region DoOvers

        /// <summary>
        /// Codes 55001 to 55004, all with 400.
        /// </summary>
        public static class DoOvers
        {
            /// <summary>
            /// Codes 55001 and 55002 are separate caps, one per game and one per turn.
            /// </summary>
            public static Error GameLimitReached = new Error(55001, "Do-over game limit reached", HttpStatusCode.BadRequest);
            public static Error TurnLimitReached = new Error(55002, "Do-over turn limit reached", HttpStatusCode.BadRequest);
            /// <summary>
            /// Games created before the do-over feature cannot use it. Code 55003 refuses them.
            /// </summary>
            public static Error GameNotEligible = new Error(55003, "Do-over not available. Game created prior to feature", HttpStatusCode.BadRequest);
            /// <summary>
            /// Code 55004 is for a config that specifies no cost for a do-over.
            /// </summary>
            public static Error CostNotConfigured = new Error(55004, "Do-over cannot be used because configuration does not have cost specified", HttpStatusCode.BadRequest);
        }

        #endregion

        #region Store

        /// <summary>
        /// Codes 57001 to 57012. 57001 to 57005 use 404, 57009 uses 500, 57012 uses 400, and the
        /// rest use 403.
        /// </summary>
        public static class Store
        {
            public static Error NoMatchingStore =
                new Error(57001, "No store front mapping for specified system config value", HttpStatusCode.NotFound);

            public static Error PricePointNotFound =
                new Error(57002, "The referenced PricePointName does not exist", HttpStatusCode.NotFound);

            public static Error PricePointSkuNotFound =
                new Error(57003, "No matching PricePointSku for this target", HttpStatusCode.NotFound);

            public static Error StoreFrontNotFound =
                new Error(57004, "The referenced StoreFront name does not exist", HttpStatusCode.NotFound);
            
            public static Error StoreListingNotFound =
                new Error(57005, "The referenced StoreListing name does not exist", HttpStatusCode.NotFound);

            public static Error StoreNotSupported =
                new Error(57006, "Purchase from the provided Store is not supported.", HttpStatusCode.Forbidden);

            /// <summary>
            /// Store refuses a duplicate purchase with 403.
            /// Economy.ExternalTransactionAlreadyProcessed (15001) uses 400 for a similar reuse.
            /// </summary>
            public static Error DuplicatePurchaseTransaction =
                new Error(57007, "Attempted to execute a purchase transaction that has already been processed", HttpStatusCode.Forbidden);

            public static Error ConsumableItemCanNotRestored =
                new Error(57008, "Consumable items can not be restored", HttpStatusCode.Forbidden);

            /// <summary>
            /// This is the only 500 in Store. It marks a duplicate sku among PricePointSku records
            /// as a data fault on the server.
            /// </summary>
            public static Error DuplicateSkuInPricePointSkuRecords =
                new Error(57009, "Duplicate Sku record was found in PricePointSkuRecord", HttpStatusCode.InternalServerError);

            /// <summary>
            /// Code 57010 refuses debug purchases in production with 403.
            /// </summary>
            public static Error NoDebugPurchaseInProduction =
                new Error(57010, "Debug purchase is not allowed in Production", HttpStatusCode.Forbidden);

            public static Error InvalidPurchaseSku =
                new Error(57011, "Cannot purchase the requested SKU via this endpoint", HttpStatusCode.Forbidden);

            /// <summary>
            /// This is the only 400 in Store, for a purchase limit on a store listing that has been
            /// exceeded.
            /// </summary>
            public static Error PurchaseLimitExceeded =
                new Error(57012, "The customer purchase limit for the StoreListing has been exceeded", HttpStatusCode.BadRequest);
        }
        #endregion

		#region Security

		/// <summary>
		/// Holds one entry, 58001.
		/// </summary>
		public static class Security
		{
			/// <summary>
			/// The message does not name the replay. Only ErrorCode 58001 identifies the cause to a
			/// client.
			/// </summary>
			public static Error ReplayRequest =
				new Error(58001, "The request could not be processed", HttpStatusCode.BadRequest);
		}

		#endregion

		#region GameConfiguration

		/// <summary>
		/// Codes 59001 to 59006. Lookups use 404, sealed keys use 400, and key-usage rules use 500.
		/// </summary>
		public static class GameConfiguration
		{
			public static Error DefaultGameConfigurationNotFound =
				new Error(59001, "No game configuration for specified key", HttpStatusCode.NotFound);

			public static Error GameConfigurationNotFound =
				new Error(59002, "The referenced GameConfiguration does not exist", HttpStatusCode.NotFound);
            
            /// <summary>
            /// A key that is sealed takes no further values. Code 59003 refuses an addition to one.
            /// </summary>
            public static Error ValueCannotBeAddedToSealedKey =
                new Error(59003, "Values cannot be added to sealed keys", HttpStatusCode.BadRequest);

            public static Error UserDependentKeyRequired =
                new Error(59004, "This key is not user dependent and should not be used for ab test or whitelisting", HttpStatusCode.InternalServerError);
            
            public static Error UserDependentKeyShouldNotUsed =
                new Error(59005, "This key should not be user dependent", HttpStatusCode.InternalServerError);
            /// <summary>
            /// A config key that still has values is refused for deletion with 500.
            /// </summary>
            public static Error KeyWithValueShouldNotDelete =
                new Error(59006, "Config keys with associated values should not be deleted", HttpStatusCode.InternalServerError);
            
        }
		#endregion

		#region Scratchers

		/// <summary>
		/// Holds one entry, 60001, a 404 for a scratcher with no commodity price configured.
		/// </summary>
		public static class Scratchers
		{
			public static Error NoMatchingCommodityPrice =
				new Error(60001, "No commodity price configured for scratcher", HttpStatusCode.NotFound);
		}

		#endregion

		#region BossChallenge

		/// <summary>
		/// Codes 70001 to 70003. Not found uses 404; the other two use 400.
		/// </summary>
		public static class BossChallenge
		{
			public static Error BossChallengeNotFound =
				new Error(70001, "BossChallenge was not found", HttpStatusCode.NotFound);

			public static Error BossChallengeNotAvailable =
				new Error(70002, "BossChallenge is not available yet", HttpStatusCode.BadRequest);

			/// <summary>
			/// Only one boss challenge game can be active at a time. Code 70003 refuses another.
			/// </summary>
			public static Error BossChallengeGameAlreadyActive =
				new Error(70003, "A boss challenge game is already active", HttpStatusCode.BadRequest);
		}

		#endregion

		#region Leanplum

		/// <summary>
		/// Codes 71001, 71002, 71004 and 71005. 404 for missing user data, 503 when the service
		/// does not answer, and 500 for failed requests.
		/// </summary>
		public static class Leanplum
		{
			public static Error UserDataNotFound =
				new Error(71001, "Leanplum user data was not found", HttpStatusCode.NotFound);

			public static Error LeanplumUnavailable =
				new Error(71002, "Leanplum is not responding", HttpStatusCode.ServiceUnavailable);
			
			/// <summary>
			/// Codes 71004 and 71005 are the 500 failures, for the ab test request and the
			/// variables request.
			/// </summary>
			public static Error AbTestsRequestFailed =
				new Error(71004, "Leanplum Ab tests request failed", HttpStatusCode.InternalServerError);

			public static Error VariablesRequestFailed =
				new Error(71005, "Leanplum variables request failed", HttpStatusCode.InternalServerError);
		}

		#endregion

		#region TreeClimb

		/// <summary>
		/// Codes 72001 to 72010. Missing tree or reward uses 404, support and entry refusals use
		/// 403, and the rest use 400.
		/// </summary>
		public static class TreeClimb
		{
			public static Error TreeNotFound =
				new Error(72001, "Tree not found", HttpStatusCode.NotFound);

			/// <summary>
			/// Code 72002 is for a user without enough points to claim.
			/// </summary>
			public static Error NotEnoughPoints =
				new Error(72002, "Not enough points acquired", HttpStatusCode.BadRequest);

			public static Error RewardExpired =
				new Error(72003, "Timed reward has expired", HttpStatusCode.BadRequest);

			public static Error RewardAlreadyClaimed =
				new Error(72004, "Reward has already been claimed", HttpStatusCode.BadRequest);

			public static Error RewardNotFound =
				new Error(72005, "Reward not found", HttpStatusCode.NotFound);

			/// <summary>
			/// Codes 72006 and 72007 use 403, for the feature not being supported and for entry
			/// being unavailable.
			/// </summary>
			public static Error TreeClimbNotSupported =
				new Error(72006, "Tree climb is not supported", HttpStatusCode.Forbidden);

			public static Error CannotStartGame =
				new Error(72007, "Entry is unavailable", HttpStatusCode.Forbidden);

			public static Error PayAheadNotAvailable =
				new Error(72008, "Pay ahead is not available", HttpStatusCode.BadRequest);

			public static Error AlreadyCompleted =
				new Error(72009, "Tree has already been completed", HttpStatusCode.BadRequest);

			/// <summary>
			/// Code 72010 is for the tree as a whole. RewardExpired (72003) is for a timed reward
			/// inside it.
			/// </summary>
			public static Error TreeExpired =
				new Error(72010, "Tree has expired", HttpStatusCode.BadRequest);
		}

		#endregion

		#region Maze

		/// <summary>
		/// Codes 73001 to 73009. The three lookups use 404, CellAlreadyExplored uses 409, and the
		/// rest use 400.
		/// </summary>
		public static class Maze
		{
			public static Error MazeNotFound =
				new Error(73001, "Maze not found", HttpStatusCode.NotFound);

			public static Error MazeRewardNotFound =
				new Error(73002, "Maze reward not found", HttpStatusCode.NotFound);

			public static Error UserMazeNotFound =
				new Error(73003, "User maze not found", HttpStatusCode.NotFound);

			/// <summary>
			/// Code 73004 is for map coordinates that are refused.
			/// </summary>
			public static Error InvalidCoordinates =
				new Error(73004, "Invalid map coordinates", HttpStatusCode.BadRequest);

			public static Error InsufficientMazeCurrency =
				new Error(73005, "Insufficient maze currency", HttpStatusCode.BadRequest);

			public static Error NoActiveMaze =
				new Error(73006, "No active maze", HttpStatusCode.BadRequest);

			public static Error InvalidMazeCommodity =
				new Error(73007, "Invalid maze commodity", HttpStatusCode.BadRequest);

			public static Error MazeExpired =
				new Error(73008, "Maze has expired", HttpStatusCode.BadRequest);

			/// <summary>
			/// This is the only 409 in Maze, for a cell that was explored before the request.
			/// </summary>
			public static Error CellAlreadyExplored =
				new Error(73009, "Maze cell has already been explored", HttpStatusCode.Conflict);
		}

        #endregion

		#region Clubs

        /// <summary>
        /// Codes 74001 to 74014. UserNotAuthorized uses 401; the rest use 400.
        /// </summary>
        public static class Clubs
        {
            
	        /// <summary>
	        /// Code 74001 refuses adding a co-leader past the cap. The cap itself is not held here.
	        /// </summary>
	        public static Error MaximumCoLeadersReached =
		        new Error(74001, "Club Co-Leaders max has been reached", HttpStatusCode.BadRequest);
			
            public static Error NotAClubMember =
		        new Error(74002, "User is not a member of the club", HttpStatusCode.BadRequest);

            public static Error InvalidClubName =
            	new Error(74003, "Club name is invalid due to policy", HttpStatusCode.BadRequest);

            /// <summary>
            /// This covers membership in any club. UserIsClubMember (74008) covers membership in
            /// this particular club.
            /// </summary>
            public static Error UserIsAClubMember =
                new Error(74004, "User is already in a club", HttpStatusCode.BadRequest);

            /// <summary>
            /// This is the only entry in the file with 401 Unauthorized. General.Unauthorized (-4)
            /// uses 403.
            /// </summary>
            public static Error UserNotAuthorized = 
                new Error(74005, "User is not authorized for this action", HttpStatusCode.Unauthorized);

            public static Error ClubIsFull =
                new Error(74006, "Club is at members capacity", HttpStatusCode.BadRequest);

            /// <summary>
            /// Join requests and invites each have a pair of codes: already pending (74007 and
            /// 74009) and none pending (74012 and 74013).
            /// </summary>
            public static Error UserHasPendingJoin =
                new Error(74007, "User already has a pending request for this club", HttpStatusCode.BadRequest);

            public static Error UserIsClubMember =
                new Error(74008, "User is already in this club", HttpStatusCode.BadRequest);

            public static Error ClubHasPendingInvite =
                new Error(74009, "Club already has a pending invite for this user", HttpStatusCode.BadRequest);

            /// <summary>
            /// Codes 74010 and 74011 concern the Leader: a new Leader is needed, and the current
            /// Leader must not be in the list sent.
            /// </summary>
            public static Error NewLeaderNeeded =
                new Error(74010, "Club needs a new Leader", HttpStatusCode.BadRequest);

            public static Error LeaderShouldntBeInList =
                new Error(74011, "Club's Leader must not be in the list", HttpStatusCode.BadRequest);

            public static Error UserHasNoPendingJoin =
                new Error(74012, "User has no pending request for this club", HttpStatusCode.BadRequest);

            public static Error ClubHasNoPendingInvite =
                new Error(74013, "Club has no pending invite for this user", HttpStatusCode.BadRequest);

            /// <summary>
            /// Code 74014 is for a user who has not passed validation to join.
            /// </summary>
            public static Error NotValidatedToJoin =
                new Error(74014, "User is not validated to join this club", HttpStatusCode.BadRequest);

			}
		#endregion Clubs
	

		#region RivalryService

		/// <summary>
		/// Codes 75001 to 75006, all with 400. Each message names the range it checks.
		/// </summary>
		public static class Rivalries
		{
			/// <summary>
			/// The limit of 4 outcomes appears only in the message text. Nothing here ties it to a
			/// constant.
			/// </summary>
			public static Error InvalidTrackLength =
				new Error(75001, "Track can only contain up to 4 outcomes", HttpStatusCode.BadRequest);

			/// <summary>
			/// The allowed track values are Win, Loss and Tie. Any other value gets 75002.
			/// </summary>
			public static Error InvalidTrackValue =
				new Error(75002, "Track can only contain Win, Loss, and Tie values", HttpStatusCode.BadRequest);

			/// <summary>
			/// The level must be at least 1, while the counts in 75004 to 75006 may be 0.
			/// </summary>
			public static Error InvalidTrackLevel =
				new Error(75003, "Level must be greater than 0", HttpStatusCode.BadRequest);

			public static Error InvalidWins =
				new Error(75004, "Wins must be greater than or equal to 0", HttpStatusCode.BadRequest);

			public static Error InvalidWinStreak =
				new Error(75005, "Win streak must be greater than or equal to 0", HttpStatusCode.BadRequest);

			public static Error InvalidBadgeLevel =
				new Error(75006, "Badge level must be greater than or equal to 0", HttpStatusCode.BadRequest);
		}


		#endregion RivalryService

		#region DiceMasterCollectionsService

		/// <summary>
		/// Codes run from 76001 to 76014, all with 400. Three of the members are methods that put
		/// an id into the message.
		/// </summary>
		public class DiceMasterCollections
		{
		    #region PublicApi
		    /// <summary>
		    /// Code 76001 is for an action on an album the user has not unlocked.
		    /// </summary>
		    public static Error AlbumIsLocked =
		        new Error(76001, "An action was attempted against an album the user hasn't unlocked.", HttpStatusCode.BadRequest);
		    
            /// <summary>
            /// Builds a new Error each call with code 76002. For id "a7" the message is "Album [a7]
            /// does not exist". A null id becomes an empty string, giving "Album [] does not
            /// exist".
            /// </summary>
            public static Error AlbumNotFound(string id)
			{
				return new Error(76002, $"Album [{id}] does not exist", HttpStatusCode.BadRequest);
			}
            
            /// <summary>
            /// Same pattern as AlbumNotFound, with code 76003. For id "s2" the message is "Card set
            /// [s2] does not exist".
            /// </summary>
            public static Error CardSetNotFound(string id)
			{
				return new Error(76003, $"Card set [{id}] does not exist", HttpStatusCode.BadRequest);
			}
            
            /// <summary>
            /// Same pattern with code 76004. Every result shares that code, so callers match on it
            /// and the id only changes the text.
            /// </summary>
            public static Error CardNotFound(string id)
			{
				return new Error(76004, $"Card [{id}] does not exist", HttpStatusCode.BadRequest);
			}
            
            /// <summary>
            /// The $ has no placeholders to fill, so this is a plain fixed string, and the field is
            /// built once like the other fields.
            /// </summary>
            public static Error CompletionRewardNotFound=
                new Error(76005, $"Completion Reward does not exist in the album.", HttpStatusCode.BadRequest);

		    public static Error CardBelongsToAnotherSet =
		        new Error(76006, $"This card belongs to another set", HttpStatusCode.BadRequest);

		    /// <summary>
		    /// An album with collected cards cannot be locked. Code 76007 refuses the lock.
		    /// </summary>
		    public static Error CannotLockAlbumWithCards =
		        new Error(76007, "An album with collected cards cannot be locked", HttpStatusCode.BadRequest);

		    public static Error UserPointsCannotBeNull =
		        new Error(76008, "User Points cannot be null", HttpStatusCode.BadRequest);

		    /// <summary>
		    /// Codes 76009 and 76010 check card membership: already in the set, and missing from
		    /// the set config.
		    /// </summary>
		    public static Error SetAlreadyContainsThisCard =
		        new Error(76009, "Cardset already contains this card", HttpStatusCode.BadRequest);

		    public static Error SetConfigurationDoesNotContainThisCard =
		        new Error(76010, "Set configuration does not contain this card", HttpStatusCode.BadRequest);

		    /// <summary>
		    /// Codes 76011 to 76013 guard reward claims: already claimed, album not complete, or
		    /// set not complete.
		    /// </summary>
		    public static Error RewardsAlreadyClaimed =
		        new Error(76011, "These rewards have already been claimed", HttpStatusCode.BadRequest);

		    public static Error AlbumNotComplete =
		        new Error(76012, "The album is not complete", HttpStatusCode.BadRequest);

		    public static Error SetNotComplete =
		        new Error(76013, "The set is not complete", HttpStatusCode.BadRequest);

		    /// <summary>
		    /// A card that has been published before cannot be deleted. Code 76014 refuses it.
		    /// </summary>
		    public static Error UnableToDeletePreviouslyPublishedCard =
		        new Error(76014, "Unable to delete a card that has previously been published", HttpStatusCode.BadRequest);

		    

		    #endregion PublicApi

		}

		#endregion DiceMasterCollectionsService

	    #region InboxService

	    /// <summary>
	    /// Holds one entry, 77001, a 404 for an inbox message that is not found.
	    /// </summary>
	    public static class Inbox
	    {
	        public static Error InboxMessageNotFound =
				new Error(77001, "Inbox message not found", HttpStatusCode.NotFound);
	    }
		#endregion InboxService 

		#region Gacha
	    /// <summary>
	    /// Codes 78001 to 78004. 404 for a missing gacha, 500 for the two configuration faults, and
	    /// 400 for a box already claimed.
	    /// </summary>
	    public static class Gacha
	    {
	        public static Error GachaNotFound =
	            new Error(78001, "Gacha not found", HttpStatusCode.NotFound);
	        /// <summary>
	        /// Codes 78002 and 78003 mark broken gacha configuration, for prizes and for exchange
	        /// costs, as server faults with 500.
	        /// </summary>
	        public static Error InvalidPrizeConfiguration =
	            new Error(78002, "Gacha prize configuration is invalid", HttpStatusCode.InternalServerError);
	        public static Error InvalidExchangeCostConfiguration =
	            new Error(78003, "Gacha exchange cost configuration is invalid", HttpStatusCode.InternalServerError);
            public static Error PrizeBoxAlreadyClaimed =
	            new Error(78004, "Prize box has already been claimed.", HttpStatusCode.BadRequest);

        }
	    #endregion
		#region DailyTeamGoal
	    /// <summary>
	    /// Codes 79001 to 79003, all with 400.
	    /// </summary>
	    public static class DailyTeamGoal
	    {
	        /// <summary>
	        /// Code 79001 is for a goal id that is not the current goal.
	        /// </summary>
	        public static Error NotTheCurrentGoal =
	            new Error(79001, "Specified goal identifier is not the current goal", HttpStatusCode.BadRequest);
	        public static Error ChallengeNotFound =
	            new Error(79002, "Specified challenge is not one of the current challenges", HttpStatusCode.BadRequest);
	        public static Error NotEnabledForUser =
	            new Error(79003, "Daily team goal is disabled for specified user", HttpStatusCode.BadRequest);
	    }
	    #endregion

		#region Prometheus
		/// <summary>
		/// Codes 80001 and 80002 split a missing signature from a bad one. General uses one code,
		/// -8, for both cases.
		/// </summary>
		public static class Prometheus
		{
			public static Error SignatureMissing =
				new Error(80001, "Request must be signed", HttpStatusCode.BadRequest);

			public static Error BadSignature =
				new Error(80002, "Provided signature did not match the request", HttpStatusCode.BadRequest);
		}
		#endregion

		#region Progression
		/// <summary>
		/// Codes 81001 to 81005, all with 400, including LevelNotFound.
		/// </summary>
		public static class Progression
		{
			public static Error NotEnoughPoints =
				new Error(81001, "Not enough points", HttpStatusCode.BadRequest);
			/// <summary>
			/// Levels must be claimed in order. A claim that skips ahead gets 81002.
			/// </summary>
			public static Error MustLevelInSequence =
				new Error(81002, "Levels must be claimed in sequence", HttpStatusCode.BadRequest);
			public static Error AlreadyClaimed =
				new Error(81003, "Level has already been claimed", HttpStatusCode.BadRequest);
			/// <summary>
			/// Code 81004 is for a progression that has already been rolled over for the period.
			/// </summary>
			public static Error AlreadyRolledOver =
				new Error(81004, "Progression has already been rolled over", HttpStatusCode.BadRequest);
			public static Error LevelNotFound =
				new Error(81005, "Requested level doesn't exist", HttpStatusCode.BadRequest);
		}
		#endregion

		#region Gifting
		/// <summary>
		/// Holds one entry, 82001, a 404 for a gift key that is not in the config.
		/// </summary>
		public static class Gifting
		{
			public static Error GiftKeyNotFound =
				new Error(82001, "Gifting configuration does not contain provided gift key", HttpStatusCode.NotFound);
		}
	    #endregion

		#region Leagues
		/// <summary>
		/// Codes 83001 to 83003, all with 400.
		/// </summary>
		public static class Leagues
		{
			public static Error NoActiveShard =
				new Error(83001, "Player must be assigned to an active shard", HttpStatusCode.BadRequest);
			/// <summary>
			/// Codes 83002 and 83003 mirror each other. One requires a rollover before progress can
			/// be granted; the other refuses a rollover while the current period has not ended.
			/// </summary>
			public static Error NeedsRollover =
				new Error(83002, "Player must roll over to new period before progress can be granted", HttpStatusCode.BadRequest);
			public static Error CannotRollover =
				new Error(83003, "Unable to rollover because the current period has not ended", HttpStatusCode.BadRequest);
		}
		#endregion
	}
}
