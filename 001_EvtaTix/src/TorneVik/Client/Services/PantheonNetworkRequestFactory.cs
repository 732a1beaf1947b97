/*
 * Turns each client call to the game server into a NetworkRequest by passing a relative route, an
 * HTTP method, an optional body object, optional query parameters and a callback to the inherited
 * CreateNetworkRequest, and returns what that produces. The class keeps no state beyond constants.
 * Routes fall into groups: friends and reward inbox, config, regular puzzles addressed by location
 * and index, ToC puzzles addressed by index alone under "toc", tutorials, XP progression, and
 * idle. The generic argument names the response type handed to the callback, while plain Response
 * callbacks carry no payload type.
 */
using Pantheon.Common.Modules.Puzzles;
using Pantheon.Common.Modules.Puzzles.Game;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Request;
using Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response;
using Pantheon.Common.Modules.Idle;
using Pantheon.Common.Modules.Tutorials;
using System;
using System.Collections.Generic;
using TorneVik.Client.Services;
using TorneVik.Common;
using TorneVik.Common.Progression;
namespace TorneVik.Client.Services
{
    public class PantheonNetworkRequestFactory : NetworkRequestFactory
    {
        /// <summary>
        /// Default allowable time discrepancy between the client clock and the server clock (which will have more consistent clocks from machine to machine).
        /// If the X attempt is supposed to expire at 1:00PM, and the client is currently on clock time 12:59:55, they should be allowed to start because
        /// even if they are the fastest clock on the server, they won't be accurate beyond 5 seconds.
        /// </summary>
        public static readonly System.TimeSpan CLOCK_DRIFT_COMPENSATION = new System.TimeSpan(0, 0, 5);

        public PantheonNetworkRequestFactory()
        {

        }

        /// <summary>
        /// Shared by GetUnclaimedRewards and ClaimReward, so changing it moves both the inbox
        /// listing route and the claim route.
        /// </summary>
        private const string REWARD_INBOX = "reward-inbox";
        /// <summary>
        /// Used by GetXP; the debug and claim routes below spell the same me/xp prefix out in full,
        /// so a change here does not reach them.
        /// </summary>
        private const string ME_XP = "me/xp";

        public NetworkRequest GetFacebookFriends(string facebookAccessToken, Action<Response<FriendListResponse>> callback)
        {
            // The token is sent both after me/facebook-friends/ in the route and as the
            // FacebookAccessToken query value, and IncludeInvitableFriends is always sent as the
            // string "true".
            Dictionary<string, string> queryParams = new Dictionary<string, string>()
            {
                {"FacebookAccessToken", facebookAccessToken},
                {"IncludeInvitableFriends", "true"}
            };
            return CreateNetworkRequest<FriendListResponse>("me/facebook-friends/" + facebookAccessToken, HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, queryParams, false);
        }

        public NetworkRequest GetUnclaimedRewards(Action<Response<RewardInboxResponse>> callback)
        {
            return CreateNetworkRequest<RewardInboxResponse>(REWARD_INBOX, HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// The reward id is appended after reward-inbox/claim/ as given, so id "r1" yields
        /// "reward-inbox/claim/r1"; the claim is a GET with no body.
        /// </summary>
        public NetworkRequest ClaimReward(string rewardId, Action<Response<ClaimRewardResponse>> callback)
        {
            return CreateNetworkRequest<ClaimRewardResponse>(REWARD_INBOX + "/claim/" + rewardId, HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetSettings(Action<Response<SettingGetResponse>> callback)
        {
            return CreateNetworkRequest<SettingGetResponse>("config", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetPuzzleConfig(Action<Response<PuzzleConfigResponse>> callback)
        {
            return CreateNetworkRequest<PuzzleConfigResponse>("puzzle/config", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetPuzzleProgress(Action<Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>> callback)
        {
            return CreateNetworkRequest<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>("puzzle", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }
        /// <summary>
        /// Location and index form the route, for example "A" and 3 give "puzzle/A/3"; the boosters
        /// and location meta id travel in the StartLevelRequest body, and the callback gets a plain
        /// Response with no payload type.
        /// </summary>
        public NetworkRequest StartPuzzle(string locationId, int puzzleIndex, string locationMetaId, List<string> preLevelBoosters, Action<Response> callback)
        {
            StartLevelRequest request = new StartLevelRequest();
            request.PreLevelBoosters = preLevelBoosters;
            request.LocationMeta = locationMetaId;
            return CreateNetworkRequest("puzzle/" + locationId + "/" + puzzleIndex, HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// The booster id is sent as the boosterId query parameter with no body, on the puzzle
        /// route plus /booster.
        /// </summary>
        public NetworkRequest UseInLevelBooster(string locationId, int puzzleIndex, string booster, Action<Response> callback)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("boosterId", booster);
            return CreateNetworkRequest("puzzle/" + locationId + "/" + puzzleIndex + "/booster", HttpMethod.Post, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        /// <summary>
        /// Posts a ContinueLevelRequest to the extraMoves route with useFreeRetry copied into
        /// UseFreeBooster, and types the reply as the regular PuzzleProgressDto.
        /// </summary>
        public NetworkRequest ExtendPuzzle(string locationId, int puzzleIndex, bool useFreeRetry, Action<Response<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>> callback)
        {
            ContinueLevelRequest request = new ContinueLevelRequest();
            request.UseFreeBooster = useFreeRetry;
            return CreateNetworkRequest<Pantheon.Common.Modules.Puzzles.Game.PuzzleProgressDto>("puzzle/" + locationId + "/" + puzzleIndex + "/extraMoves", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// Both imported namespaces, Puzzles.Game and TempleOfChampions.Response, contain an
        /// EndLevelResponse, which is why the type is written in full here and in EndPuzzleToC;
        /// Won, StarsEarned and the moves string go in the body to the /complete route.
        /// </summary>
        public NetworkRequest EndPuzzle(string locationId, int puzzleIndex, bool won, int starsEarned, string moves, Action<Response<Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>> callback)
        {
            Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest request = new Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
            request.Won = won;
            request.StarsEarned = starsEarned;
            request.Moves = moves;
            return CreateNetworkRequest<Pantheon.Common.Modules.Puzzles.Game.EndLevelResponse>("puzzle/" + locationId + "/" + puzzleIndex + "/complete", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// ConfigResponse here is the TempleOfChampions.Response type, fetched from toc/config.
        /// </summary>
        public NetworkRequest GetConfigToC(Action<Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>> callback)
        {
            return CreateNetworkRequest<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.ConfigResponse>("toc/config", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetPuzzleProgressToC(Action<Response<PuzzleProgressResponse>> callback)
        {
            return CreateNetworkRequest<PuzzleProgressResponse>("toc", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// ToC routes carry only the index, so 7 gives "toc/7"; DoesFixEmptyProtoBuffer is set to
        /// true on every start request regardless of the arguments.
        /// </summary>
        public NetworkRequest StartPuzzleToC(int puzzleIndex, List<string> preLevelBoosters, Action<Response> callback)
        {
            StartPuzzleRequest request = new StartPuzzleRequest();
            request.PreLevelBoosters = preLevelBoosters;
            request.DoesFixEmptyProtoBuffer = true;//hacks
            return CreateNetworkRequest($"toc/{puzzleIndex.ToString()}", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// Same query-parameter form as UseInLevelBooster, but on toc/{index}/booster with no
        /// location segment.
        /// </summary>
        public NetworkRequest UseInLevelBoosterToC(int puzzleIndex, string booster, Action<Response> callback)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("boosterId", booster);
            return CreateNetworkRequest($"toc/{puzzleIndex}/booster", HttpMethod.Post, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        /// <summary>
        /// Reuses the regular Game.ContinueLevelRequest body but types the reply as the ToC
        /// PuzzleProgressResponse instead of PuzzleProgressDto.
        /// </summary>
        public NetworkRequest ExtendPuzzleToC(int puzzleIndex, bool useFreeRetry, Action<Response<PuzzleProgressResponse>> callback)
        {
            Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest request = new Pantheon.Common.Modules.Puzzles.Game.ContinueLevelRequest();
            request.UseFreeBooster = useFreeRetry;
            return CreateNetworkRequest<PuzzleProgressResponse>($"toc/{puzzleIndex}/extraMoves", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// Sends the same Game.EndLevelRequest body as EndPuzzle, while the callback receives the
        /// TempleOfChampions EndLevelResponse.
        /// </summary>
        public NetworkRequest EndPuzzleToC(int puzzleIndex, bool won, int starsEarned, string moves, Action<Response<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>> callback)
        {
            Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest request = new Pantheon.Common.Modules.Puzzles.Game.EndLevelRequest();
            request.Won = won;
            request.StarsEarned = starsEarned;
            request.Moves = moves;
            return CreateNetworkRequest<Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response.EndLevelResponse>($"toc/{puzzleIndex}/complete", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetFinishedTutorial(Action<Response<TutorialCompleteDto>> callback)
        {
            return CreateNetworkRequest<TutorialCompleteDto>("tutorial/me", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest SetFinishedTutorial(List<int> completedTutorials, Action<Response<TutorialCompleteDto>> callback)
        {
            TutorialCompleteRequest request = new TutorialCompleteRequest()
            {
                TutorialsCompleted = new List<string>()
            };
            // The empty list from the initializer is replaced at once by the converted ids, so [3,
            // 12] is sent as ["3", "12"]; a null completedTutorials throws here before any request
            // is built.
            request.TutorialsCompleted = completedTutorials.ConvertAll(x => x.ToString());
            return CreateNetworkRequest<TutorialCompleteDto>("tutorial/add", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest ClearFinishedTutorial(Action<Response<TutorialCompleteDto>> callback)
        {
            // Clearing uses DELETE on tutorial/clear with no body, and the reply has the same
            // TutorialCompleteDto type as the read and add calls.
            return CreateNetworkRequest<TutorialCompleteDto>("tutorial/clear", HttpMethod.Delete, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetXPManifest(Action<Response<ProgressionManifestDto>> callback)
        {
            return CreateNetworkRequest<ProgressionManifestDto>("xp/manifest", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetXP(Action<Response<ProgressionDto>> callback)
        {
            return CreateNetworkRequest<ProgressionDto>(ME_XP, HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// SetLevel, SetPoints and AddXP all PUT under me/xp/debug with their value in the query
        /// string and no body; only the last segment differs: set-level, set-points or grant.
        /// </summary>
        public NetworkRequest SetLevel(int level, Action<Response<ProgressionDto>> callback)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"level", level.ToString()}
            };
            return CreateNetworkRequest<ProgressionDto>("me/xp/debug/set-level", HttpMethod.Put, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        public NetworkRequest SetPoints(int value, Action<Response<ProgressionDto>> callback)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"value", value.ToString()}
            };
            return CreateNetworkRequest<ProgressionDto>("me/xp/debug/set-points", HttpMethod.Put, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        public NetworkRequest AddXP(int value, Action<Response<ProgressionDto>> callback)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                {"value", value.ToString()}
            };
            return CreateNetworkRequest<ProgressionDto>("me/xp/debug/grant", HttpMethod.Put, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        /// <summary>
        /// Unlike SetLevel, the level goes in a ClaimLevelRequest body posted to me/xp/claim.
        /// </summary>
        public NetworkRequest ClaimXPReward(int level, Action<Response<ClaimLevelResponse>> callback)
        {
            var request = new ClaimLevelRequest()
            {
                Level = level
            };
            return CreateNetworkRequest<ClaimLevelResponse>("me/xp/claim", HttpMethod.Post, request, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        #region Idle

        public NetworkRequest GetIdleConfig(Action<Response<IdleConfigResponse>> callback)
        {
            return CreateNetworkRequest<IdleConfigResponse>("idle/config", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        public NetworkRequest GetIdleUserStatus(Action<Response<IdleUserStatusResponse>> callback)
        {
            return CreateNetworkRequest<IdleUserStatusResponse>("idle/me", HttpMethod.Get, null, callback, NetworkRequestPriority.pNormal, null, null, false);
        }

        /// <summary>
        /// This and the other idle calls except ClaimIdleRandomRewards use the four-argument
        /// CreateNetworkRequest, leaving priority, query parameters and the last flag to that
        /// overload; the coin count travels in an IdleCoinRequest body.
        /// </summary>
        public NetworkRequest ClaimIdleCoinsTapped(int coinsTapped, Action<Response<IdleUserStatusResponse>> callback)
        {
            var request = new IdleCoinRequest
            {
                CoinsTapped = coinsTapped
            };

            return CreateNetworkRequest<IdleUserStatusResponse>("idle/me/coins", HttpMethod.Post, request, callback);
        }

        public NetworkRequest DoIdleCheckIn(Action<Response<IdleUserStatusResponse>> callback)
        {
            return CreateNetworkRequest<IdleUserStatusResponse>("idle/me/checkin", HttpMethod.Post, null, callback);
        }

        /// <summary>
        /// Collect and ClaimIdleRandomRewards reply with IdleStatusAndTransactionResponse, while
        /// the check-in, reset, coin and runner calls reply with IdleUserStatusResponse.
        /// </summary>
        public NetworkRequest CollectIdleChest(Action<Response<IdleStatusAndTransactionResponse>> callback)
        {
            return CreateNetworkRequest<IdleStatusAndTransactionResponse>("idle/me/collect", HttpMethod.Post, null, callback);
        }

        public NetworkRequest ResetIdleChest(Action<Response<IdleUserStatusResponse>> callback)
        {
            return CreateNetworkRequest<IdleUserStatusResponse>("idle/me/reset", HttpMethod.Post, null, callback);
        }

        /// <summary>
        /// Uses the eight-argument form so query parameters can be passed: life 2 and hardCurrency
        /// 50 become AddLives=2 and AddHardCurrency=50, with no body.
        /// </summary>
        public NetworkRequest ClaimIdleRandomRewards(int life, int hardCurrency, Action<Response<IdleStatusAndTransactionResponse>> callback)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("AddLives", life.ToString());
            parameters.Add("AddHardCurrency", hardCurrency.ToString());

            return CreateNetworkRequest<IdleStatusAndTransactionResponse>("idle/me/randomCollect", HttpMethod.Post, null, callback, NetworkRequestPriority.pNormal, null, parameters, false);
        }

        /// <summary>
        /// The runner id becomes a route segment, so "r1" gives "idle/me/r1/level"; the request has
        /// no body.
        /// </summary>
        public NetworkRequest ClaimIdleRunnerLevel(string runnerId, Action<Response<IdleUserStatusResponse>> callback)
        {
            return CreateNetworkRequest<IdleUserStatusResponse>($"idle/me/{runnerId}/level", HttpMethod.Post, null, callback);
        }

        #endregion
    }
}
