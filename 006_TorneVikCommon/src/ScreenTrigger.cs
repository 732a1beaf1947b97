using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public enum ScreenTrigger
    {
        /// <summary>
        /// Explicit values 0 to 43 are part of the stored and transmitted contract; append new
        /// screens with the next number.
        /// </summary>
        [ProtoEnum]
        MainMenu = 0,

        [ProtoEnum]
        EventsHub = 1,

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

        [ProtoEnum]
        Stats = 17,

        [ProtoEnum]
        TournamentLobby = 18,

        [ProtoEnum]
        DMSLobby = 19,

        
        /// <summary>
        /// Values continue from 19 without a gap despite the blank line above.
        /// </summary>
        [ProtoEnum]
        WeeklyChallengeLobby = 20,

        [ProtoEnum]
        WeeklyChallengeMenuButton = 21,

        [ProtoEnum]
        TreeClimbLobby = 22,
        
        [ProtoEnum]
        PvpWagering = 23,

        /// <summary>
        /// A versioned screen gets its own new number rather than replacing TreeClimbLobby's 22, so
        /// older clients keep their mapping.
        /// </summary>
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
        /// The next screen takes 44.
        /// </summary>
        [ProtoEnum]
        VanityGameboards = 43
    }
}
