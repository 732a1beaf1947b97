/*
 * Names the place a game start came from, such as a random match, a rematch, a tournament screen
 * or a bot. Every member has an explicit number, so that number, not its position, is what gets
 * stored and sent. Changing or reusing a number would give existing values a new meaning.
 * EnumPassthru lets protobuf-net carry integers with no matching member through unchanged.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru=true)]
    public enum StartContext
    {
        /// <summary>
        /// This negative value is marked obsolete as client-side only and, unlike the members sent
        /// on the wire, has no ProtoEnum attribute.
        /// </summary>
        [Obsolete("Used client side only")]
        LobalPlay = -1,

        /// <summary>
        /// Zero is the default, so a start whose source was never set reads as Unknown.
        /// </summary>
        [ProtoEnum]
        Unknown = 0,

        [ProtoEnum]
        Random = 1,

        [ProtoEnum]
        PostGameRematch = 2,

        [ProtoEnum]
        Username = 3,

        [ProtoEnum]
        Friend = 4,

        [ProtoEnum]
        RematchList = 5,

        /// <summary>
        /// Values 6 to 8 are starts that a bot initiates.
        /// </summary>
        [ProtoEnum]
        BotInitiatedRematch = 6,

        [ProtoEnum]
        BotRetentionChallenge = 7,

        [ProtoEnum]
        BotSlowRandom = 8,

        [ProtoEnum]
        AfterTurnOverlayFacebook = 9,

        [ProtoEnum]
        AfterTurnOverlayRematchList = 10,

        [ProtoEnum]
        AfterTurnOverlayStranger = 11,

        [ProtoEnum]
        BotPromo = 12,

        [ProtoEnum]
        FriendJoinPush = 13,

        [ProtoEnum]
        NotificationInbox = 14,

        [ProtoEnum]
        DeepLink = 15,

        /// <summary>
        /// Values 16 to 25 are tournament entry points: standings, leaderboards, menus, takeover,
        /// post-game, deep link, after-turn and promo.
        /// </summary>
        [ProtoEnum]
        TournamentStandings = 16,

        [ProtoEnum]
        TournamentLeaderboards = 17,

        [ProtoEnum]
        TournamentNewGameMenu = 18,

        [ProtoEnum]
        TournamentTakeover = 19,

        [ProtoEnum]
        TournamentTakeoverMoreInfo = 20,

        [ProtoEnum]
        TournamentPostGame = 21,

        [ProtoEnum]
        TournamentDeepLink = 22,

        [ProtoEnum]
        TournamentMainMenu = 23,

        [ProtoEnum]
        TournamentAfterTurn = 24,

        [ProtoEnum]
        TournamentPromo = 25,

        [ProtoEnum]
        BotChallengeRequested = 26,

        [ProtoEnum]
        TournamentIncentivizedEntry = 27,

        [ProtoEnum]
        LeaderboardPlayerChallenged = 28,

        [ProtoEnum]
        TournamentReentry = 29,

        /// <summary>
        /// This is the second value marked obsolete as client-side only, and it also lacks
        /// ProtoEnum.
        /// </summary>
        [Obsolete("Used client side only")]
        SinglePlayer = 30,

        /// <summary>
        /// FriendFinder is 31, and the next member jumps to 40, so no member uses 32 to 39.
        /// </summary>
        [ProtoEnum]
        FriendFinder = 31,

        [ProtoEnum]
        PhantomFacebookFriend = 40,

        [ProtoEnum]
        PhantomNUXGame = 41,

        [ProtoEnum]
        TournamentConcurrentList = 42,

        [ProtoEnum]
        EndOfGameRematch = 43,

        [ProtoEnum]
        AchievementLeaderboards = 44,

        [ProtoEnum]
        StatCompetitionLeaderboards = 45,

        [ProtoEnum]
        DiceMasterShowdown = 46,

        [ProtoEnum]
        SitAndGoEventLobby = 47,

        [ProtoEnum]
        SitAndGoStandings = 48,

        [ProtoEnum]
        TournamentEventLobby = 49,

        [ProtoEnum]
        PromotedBuddy = 50,

        [ProtoEnum]
        MatchOfTheDay = 51,

        [ProtoEnum]
        StatsRivalryScreen = 52,

        [ProtoEnum]
        StatsProfileScreen = 53,

        [ProtoEnum]
        RankedPlayEndOfTurnPromoCard = 54,

        [ProtoEnum]
        RankedPlayHub = 55,

        [ProtoEnum]
        RankedPlayHubBanner = 56,

        [ProtoEnum]
        RankedPlayMainMenuSuggestion = 57,

        [ProtoEnum]
        RankedPlayNewGame = 58,

        [ProtoEnum]
        TournamentLobby = 59,

        [ProtoEnum]
        ContextualAwards = 60,

        [ProtoEnum]
        EllenToDiceChat = 61,

        [ProtoEnum]
        TreeClimbLobby = 62,

        /// <summary>
        /// Values 63 to 66 open a run of new-game sources that repeat MatchMe, Username, Rematch
        /// and PhantomFacebook in that order for one entry point after another.
        /// </summary>
        [ProtoEnum]
        EotoNewGameMatchMe = 63,

        [ProtoEnum]
        EotoNewGameUsername = 64,

        [ProtoEnum]
        EotoNewGameRematch = 65,

        [ProtoEnum]
        EotoNewGamePhantomFacebook = 66,

        /// <summary>
        /// Values 67 to 70 follow the same four-way pattern for the overflow menu.
        /// </summary>
        [ProtoEnum]
        OverflowMenuNewGameMatchMe = 67,

        [ProtoEnum]
        OverflowMenuNewGameUsername = 68,

        [ProtoEnum]
        OverflowMenuNewGameRematch = 69,

        [ProtoEnum]
        OverflowMenuNewGamePhantomFacebook = 70,

        /// <summary>
        /// Values 71 to 74 follow the pattern for the main lobby, and 75 to 81 add other main lobby
        /// start sources.
        /// </summary>
        [ProtoEnum]
        MainLobbyNewGameMatchMe = 71,

        [ProtoEnum]
        MainLobbyNewGameUsername = 72,

        [ProtoEnum]
        MainLobbyNewGameRematch = 73,

        [ProtoEnum]
        MainLobbyNewGamePhantomFacebook = 74,

        [ProtoEnum]
        MainLobbyTurnsListRematch = 75,

        [ProtoEnum]
        MainLobbyStartGamesMotd = 76,

        [ProtoEnum]
        MainLobbyStartGamesPhantomFacebook = 77,

        [ProtoEnum]
        MainLobbyStartGamesPromotedBuddy = 78,

        [ProtoEnum]
        MainLobbyStartGamesBuddy = 79,

        [ProtoEnum]
        MainLobbyStartGamesRegularTournament = 80,

        [ProtoEnum]
        MainLobbyStartGamesFastPlayTournament = 81,

        /// <summary>
        /// The friends screen has only the Rematch and PhantomFacebook variants, at 82 and 83.
        /// </summary>
        [ProtoEnum]
        FriendsNewGameRematch = 82,

        [ProtoEnum]
        FriendsNewGamePhantomFacebook = 83,

        [ProtoEnum]
        EotoMotd = 84,

        [ProtoEnum]
        TournamentEventLobbyDetails = 85,

        [ProtoEnum]
        EventsLobby = 86,

        [ProtoEnum]
        FTUEForcedBotPlayGame = 87,

        [ProtoEnum]
        TurnsModuleOnboardingBot = 88,

        /// <summary>
        /// Values 89 to 92 give the four-way pattern again for deep links.
        /// </summary>
        [ProtoEnum]
        DeeplinkNewGameMatchMe = 89,

        [ProtoEnum]
        DeeplinkNewGameUsername = 90,

        [ProtoEnum]
        DeeplinkNewGameRematch = 91,

        [ProtoEnum]
        DeeplinkNewGamePhantomFacebook = 92,

        [ProtoEnum]
        MainLobby = 93,

        [ProtoEnum]
        EndOfGameWager = 94,

        [ProtoEnum]
        NewGamePopup = 95,

        [ProtoEnum]
        Recommended = 96,

        [ProtoEnum]
        PlayerProfile = 97,

        [ProtoEnum]
        EventLobby = 98,

        [ProtoEnum]
        Interstitial = 99,

        [ProtoEnum]
        PlayAFriend = 100,

        [ProtoEnum]
        EnforcedBotMatchMe = 101,

        [ProtoEnum]
        SitAndGoPhantom = 102,

        /// <summary>
        /// This is the highest number, so the next new member would take 104.
        /// </summary>
        [ProtoEnum]
        SitAndGoPreferRealUsers = 103
    }
}
