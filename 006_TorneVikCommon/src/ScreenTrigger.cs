/*
 * The first block numbers screen triggers 0 to 43 explicitly with no gaps, and the later block
 * reuses every one of those numbers with two or three more names. Because equality is by number,
 * each later name equals the first-block member with the same value. Enum.ToString on a value may
 * print any of its names, and a C# switch cannot hold case labels for two names of one value.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum ScreenTrigger
    {
        /// <summary>
        /// MainMenu is 0, the default of an unset field, and equals None and NonTrigger, so a check
        /// for None is also true for MainMenu.
        /// </summary>
        [ProtoEnum]
        MainMenu = 0,

        [ProtoEnum]
        EventsHub = 1,

        /// <summary>
        /// Achievements is 2, the same number as GameCompleteDismissAd,
        /// POST_MATCH_SUMMARY_TURN_EXPIRED and PurchaseExperience.
        /// </summary>
        [ProtoEnum]
        Achievements = 2,

        [ProtoEnum]
        DMSHub = 3,

        [ProtoEnum]
        Store = 4,

        [ProtoEnum]
        PvPGameboard = 5,

        [ProtoEnum]
        TournamentGameboard = 6,

        [ProtoEnum]
        SitNGoGameboard = 7,

        [ProtoEnum]
        RankedPlayGameboard = 8,

        [ProtoEnum]
        DMSGameboard = 9,

        [ProtoEnum]
        CommunityEvent = 10,

        /// <summary>
        /// Scratchers is 11, so it compares equal to BuyCoinsAutoReplayAd, GeoPurchaseLaunch and
        /// IN_GAME_SKIP_TURN.
        /// </summary>
        [ProtoEnum]
        Scratchers = 11,

        [ProtoEnum]
        VanityFrames = 12,

        [ProtoEnum]
        VanityDice = 13,

        [ProtoEnum]
        NewGameScreen = 14,

        [ProtoEnum]
        RankedPlayHub = 15,

        [ProtoEnum]
        DoOver = 16,

        /// <summary>
        /// Stats is 17, so it compares equal to Add, IN_GAME_POWERUP_PASS and
        /// MyMatchesAutoReplayOpenGameAd.
        /// </summary>
        [ProtoEnum]
        Stats = 17,

        [ProtoEnum]
        TournamentLobby = 18,

        [ProtoEnum]
        DMSLobby = 19,

        
        /// <summary>
        /// Numbering continues at 20 after the blank line, so no number from 0 to 43 is skipped.
        /// </summary>
        [ProtoEnum]
        WeeklyChallengeLobby = 20,

        [ProtoEnum]
        WeeklyChallengeMenuButton = 21,

        [ProtoEnum]
        TreeClimbLobby = 22,
        
        [ProtoEnum]
        PvpWagering = 23,

        [ProtoEnum]
        TreeClimbLobbyV2 = 24,

        [ProtoEnum]
        Maze = 25,

        [ProtoEnum]
        ScratchersV2MainMenu = 26,

        [ProtoEnum]
        ScratchersV2 = 27,

        [ProtoEnum]
        MazeShards = 28,

        [ProtoEnum]
        DMCAlbum = 29,

        [ProtoEnum]
        DMCScratcher = 30,

        [ProtoEnum]
        Rewards = 31,

        [ProtoEnum]
        ScratchersStore = 32,

        [ProtoEnum]
        Gacha = 33,

        /// <summary>
        /// DMSLeaderboard is 34 and equals Leaderboard below; TournamentLeaderboard is 35 and
        /// equals BoardDetail.
        /// </summary>
        [ProtoEnum]
        DMSLeaderboard = 34,

        [ProtoEnum]
        TournamentLeaderboard = 35,

        [ProtoEnum]
        DailyTeamGoalLobby = 36,

        [ProtoEnum]
        SuperDiceCollection = 37,

        [ProtoEnum]
        SuperDiceUnlock = 38,

        [ProtoEnum]
        LeaguesOverview = 39,

        [ProtoEnum]
        DailyGifting = 40,

        [ProtoEnum]
        TournamentLobbyDemotion = 41,

        [ProtoEnum]
        DailyGiftingExit = 42,

        /// <summary>
        /// VanityGameboards, at 43, is the highest value in the enum, and BlitzPostGamePanel,
        /// FtueComplete and MATCHMAKING share it.
        /// </summary>
        [ProtoEnum]
        VanityGameboards = 43,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        NonTrigger = 0,

        /// <summary>
        /// None shares 0 with MainMenu and NonTrigger, so code that uses None to mean no screen
        /// also matches MainMenu and unset values.
        /// </summary>
        [ProtoEnum]
        None = 0,

        /// <summary>
        /// From here each value from 1 to 43 gets three names, except 13 and 30, which get two.
        /// Each name equals the first-block member with that number; for example, AppLaunch equals
        /// EventsHub at 1.
        /// </summary>
        [ProtoEnum]
        AppLaunch = 1,

        [ProtoEnum]
        Continue = 1,

        [ProtoEnum]
        POST_MATCH_SUMMARY_WIN = 1,

        [ProtoEnum]
        GameCompleteDismissAd = 2,

        [ProtoEnum]
        POST_MATCH_SUMMARY_TURN_EXPIRED = 2,

        [ProtoEnum]
        PurchaseExperience = 2,

        [ProtoEnum]
        ClosePurchaseExperience = 3,

        [ProtoEnum]
        GameCompleteAutoReplayAd = 3,

        [ProtoEnum]
        POST_MATCH_SUMMARY_LOSS = 3,

        [ProtoEnum]
        GeoPurchaseLaunchBackToCompose = 4,

        [ProtoEnum]
        LeaveMatchAd = 4,

        [ProtoEnum]
        POST_MATCH_SUMMARY_DRAW = 4,

        [ProtoEnum]
        ForfeitScreenAd = 5,

        [ProtoEnum]
        Profile = 5,

        [ProtoEnum]
        SIDEMENU_APPEARED = 5,

        [ProtoEnum]
        ClaimConsumable = 6,

        [ProtoEnum]
        HomeScreenAd = 6,

        [ProtoEnum]
        IN_GAME_GAME = 6,

        [ProtoEnum]
        IN_GAME_BOARD = 7,

        [ProtoEnum]
        IapDialogAd = 7,

        [ProtoEnum]
        Login = 7,

        [ProtoEnum]
        IN_GAME_RACK = 8,

        [ProtoEnum]
        MyMatchesAutoReplayAd = 8,

        [ProtoEnum]
        RestorePurchases = 8,

        [ProtoEnum]
        IN_GAME_PLAY_BUTTON = 9,

        [ProtoEnum]
        MyMatchesViewMatchAd = 9,

        [ProtoEnum]
        PowerUpPurchaseFromSettings = 9,

        [ProtoEnum]
        AppResume = 10,

        [ProtoEnum]
        BuyCoinsScreenAd = 10,

        [ProtoEnum]
        IN_GAME_SWAP = 10,

        [ProtoEnum]
        BuyCoinsAutoReplayAd = 11,

        [ProtoEnum]
        GeoPurchaseLaunch = 11,

        [ProtoEnum]
        IN_GAME_SKIP_TURN = 11,

        [ProtoEnum]
        BuyCoinsDismissAd = 12,

        [ProtoEnum]
        GeoPurchaseResume = 12,

        /// <summary>
        /// IN_GAME_TIMER is 12, equal to VanityFrames, BuyCoinsDismissAd and GeoPurchaseResume.
        /// </summary>
        [ProtoEnum]
        IN_GAME_TIMER = 12,

        [ProtoEnum]
        BuyCoinsNewHighScoreAd = 13,

        [ProtoEnum]
        IN_GAME_CHAT_BUTTON = 13,

        [ProtoEnum]
        BuyCoinsDeclineAd = 14,

        [ProtoEnum]
        GamePois = 14,

        [ProtoEnum]
        IN_GAME_CHAT_DOCK = 14,

        [ProtoEnum]
        ArePlayingAd = 15,

        [ProtoEnum]
        IN_GAME_SHUFFLE = 15,

        [ProtoEnum]
        MatchSummaries = 15,

        [ProtoEnum]
        Compose = 16,

        [ProtoEnum]
        HaveOpenGameAd = 16,

        [ProtoEnum]
        IN_GAME_WHICH_BETTER = 16,

        /// <summary>
        /// Add is 17, the same number as Stats in the first block.
        /// </summary>
        [ProtoEnum]
        Add = 17,

        [ProtoEnum]
        IN_GAME_POWERUP_PASS = 17,

        [ProtoEnum]
        MyMatchesAutoReplayOpenGameAd = 17,

        [ProtoEnum]
        AppSuspensionAd = 18,

        [ProtoEnum]
        FriendsInvite = 18,

        [ProtoEnum]
        IN_GAME_POWERUP_ADD_TIME = 18,

        [ProtoEnum]
        AppDormancyAd = 19,

        [ProtoEnum]
        FriendsSelection = 19,

        [ProtoEnum]
        IN_GAME_POWERUP_VENGEANCE = 19,

        [ProtoEnum]
        IN_GAME_POWERUP_EXTRA_TURN = 20,

        [ProtoEnum]
        SpinComplete = 20,

        [ProtoEnum]
        ViaApi = 20,

        [ProtoEnum]
        IN_GAME_POWERUP_RED_LETTER = 21,

        [ProtoEnum]
        Resign = 21,

        [ProtoEnum]
        SpinDismissAd = 21,

        [ProtoEnum]
        IN_GAME_POWERUP_REVERSE = 22,

        [ProtoEnum]
        SpinPlayAgainAd = 22,

        [ProtoEnum]
        Swap = 22,

        [ProtoEnum]
        IN_GAME_POWERUP_WHAMMY = 23,

        [ProtoEnum]
        Quit = 23,

        [ProtoEnum]
        SpinNone = 23,

        [ProtoEnum]
        IN_GAME_POWERUP_100 = 24,

        [ProtoEnum]
        InvalidMove = 24,

        [ProtoEnum]
        TournamentCompleteDismissAd = 24,

        [ProtoEnum]
        GameResume = 25,

        [ProtoEnum]
        IN_GAME_POWERUP_IGNORE_RIGHT = 25,

        [ProtoEnum]
        TournamentCompletePlayAgainAd = 25,

        [ProtoEnum]
        GameInviteAccept = 26,

        [ProtoEnum]
        GarageScreenAd = 26,

        [ProtoEnum]
        IN_GAME_POWERUP_POINT_SWAP = 26,

        [ProtoEnum]
        GameCached = 27,

        [ProtoEnum]
        GarageUnlockCarAd = 27,

        [ProtoEnum]
        IN_GAME_POWERUP_TEMPT_FATE = 27,

        [ProtoEnum]
        GameMoveAnimationEnd = 28,

        [ProtoEnum]
        GarageDismissAd = 28,

        [ProtoEnum]
        IN_GAME_POWERUP_DEVIL_DEAL = 28,

        [ProtoEnum]
        CoinBonusScreenAd = 29,

        [ProtoEnum]
        IN_GAME_POWERUP_BETTER_FOURTH = 29,

        [ProtoEnum]
        MerchSaleNotice = 29,

        [ProtoEnum]
        CoinBonusDismissAd = 30,

        /// <summary>
        /// IN_GAME_POWERUP_TILE_DESSERT is one of only two names on 30, beside DMCScratcher and
        /// CoinBonusDismissAd.
        /// </summary>
        [ProtoEnum]
        IN_GAME_POWERUP_TILE_DESSERT = 30,

        [ProtoEnum]
        CoinBonusRedeemBonusAd = 31,

        [ProtoEnum]
        IN_GAME_POWERUP_CHALLENGE_ONE = 31,

        [ProtoEnum]
        MerchShow = 31,

        [ProtoEnum]
        CoinBonusRedeemFailureAd = 32,

        [ProtoEnum]
        IN_GAME_POWERUP_CHALLENGE_ALL = 32,

        [ProtoEnum]
        InterstitialShow = 32,

        [ProtoEnum]
        CoinBonusRedeemRewardedAd = 33,

        [ProtoEnum]
        IN_GAME_POWERUP_DOUBLE_WORD_SCORE = 33,

        [ProtoEnum]
        TopBar = 33,

        [ProtoEnum]
        GarageUnlockSetAd = 34,

        [ProtoEnum]
        IN_GAME_POWERUP_DOUBLE_TILE_SCORE = 34,

        /// <summary>
        /// Leaderboard is 34, so it equals DMSLeaderboard, not TournamentLeaderboard at 35.
        /// </summary>
        [ProtoEnum]
        Leaderboard = 34,

        [ProtoEnum]
        BoardDetail = 35,

        [ProtoEnum]
        IN_GAME_POWERUP_ONLY_PLAY_QY = 35,

        [ProtoEnum]
        PowerupUnlockScreenAd = 35,

        [ProtoEnum]
        IN_GAME_POWERUP_REMOVE_TILE = 36,

        [ProtoEnum]
        PowerupDismissAd = 36,

        /// <summary>
        /// Settings is 36, equal to DailyTeamGoalLobby, IN_GAME_POWERUP_REMOVE_TILE and
        /// PowerupDismissAd.
        /// </summary>
        [ProtoEnum]
        Settings = 36,

        [ProtoEnum]
        Blitz = 37,

        [ProtoEnum]
        IN_GAME_POWERUP_INFERIOR_TILE = 37,

        [ProtoEnum]
        PowerupUnlockTokenAd = 37,

        [ProtoEnum]
        BlitzMakeMoves = 38,

        [ProtoEnum]
        IN_GAME_POWERUP_SUPERIOR_TILE = 38,

        [ProtoEnum]
        TournamentCountdownCompleteAd = 38,

        [ProtoEnum]
        BlitzNewTrick = 39,

        [ProtoEnum]
        GarageScreenScratcherAd = 39,

        [ProtoEnum]
        IN_GAME_POWERUP_INVISIBLE_TILE = 39,

        [ProtoEnum]
        BlitzShare = 40,

        [ProtoEnum]
        GarageUnlockScratcherAd = 40,

        [ProtoEnum]
        IN_GAME_POWERUP_CORROSIVE_TILE = 40,

        [ProtoEnum]
        BlitzBoardBrowsing = 41,

        [ProtoEnum]
        GarageUnlockScratcherSetAd = 41,

        [ProtoEnum]
        IN_GAME_POWERUP_GEM_STORM = 41,

        [ProtoEnum]
        BlitzEndGamePanel = 42,

        [ProtoEnum]
        IN_GAME_POWERUP_SINGULARITY = 42,

        [ProtoEnum]
        SpinUnlockSpinAd = 42,

        [ProtoEnum]
        BlitzPostGamePanel = 43,

        [ProtoEnum]
        FtueComplete = 43,

        /// <summary>
        /// MATCHMAKING closes the enum at 43, the value of VanityGameboards.
        /// </summary>
        [ProtoEnum]
        MATCHMAKING = 43
    }
}
