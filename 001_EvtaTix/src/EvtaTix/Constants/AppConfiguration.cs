using EvtaTix.Unity.Constants;

namespace EvtaTix.Constants
{
    /// <summary>
    /// All members are const, so their values are compiled into every assembly that references
    /// them; change a value and rebuild all referencing assemblies.
    /// </summary>
    public static class AppConfiguration
    {
        // Constants for assets
        public const string S3_BUCKET_NAME = "example-assets-game2";
        
        // Game & Bundle ID constants
        public const string APP_NAME = "Pantheon";
        public const string PRODUCT_NAME = "Temple Run TH";
        /// <summary>
        /// There is one bundle id per build environment: dev, QA, stage and prod.
        /// </summary>
        public const string BUNDLE_ID_DEV = "com.example.pantheon";
        public const string BUNDLE_ID_QA = "com.example.pantheonqa";
        public const string BUNDLE_ID_STAGE = "com.example.pantheonstage";
        public const string BUNDLE_ID_PROD = "com.example.hunters";
        /// <summary>
        /// This is the URL scheme used for deep links into the app.
        /// </summary>
        public const string DEEPLINK_URL_SCHEME = "treasurehunters";

        // Platform SDK Constants
        public const string OG_LIFE_ID = "YOUR_OG_LIFE_ID";
        public const string OG_GUILD_INVITE_ID = "YOUR_OG_GUILD_INVITE_ID";
        public const string GPGS_ID_PROD = "YOUR_GPGS_ID_PROD";
        public const string GPGS_ID_DEV = "YOUR_GPGS_ID_DEV";

        /// <summary>
        /// This identity pool id is read by the AWS Cognito Identity client.
        /// </summary>
        public const string COGNITO_IDENTITY_POOL_ID = "YOUR_COGNITO_IDENTITY_POOL_ID";

        // Server Definitions
        public const string GAME_SERVER_BASE_URL = "https://prod-game.game2.example/game/";
        public const string GAME_DATA_BUCKET_BASE_URL = "https://prod-assets.game2.example/";
        public const string GOOGLE_STORE_API_KEY = "YOUR_GOOGLE_STORE_PUBLIC_KEY";

        // Game constants
        public const int LIVES_REQUEST_RESET = 86400; // number of seconds after a request that it can reset maxLives without upstream provider ads
        /// <summary>
        /// Zones 1 to 5 each map to one reward purpose, as noted on each line.
        /// </summary>
        public const string INCENTIVIZED_AD_ZONE_1 = "YOUR_AD_ZONE_1"; // Reward/Moves
        public const string INCENTIVIZED_AD_ZONE_2 = "YOUR_AD_ZONE_2"; // HardCurrency
        public const string INCENTIVIZED_AD_ZONE_3 = "YOUR_AD_ZONE_3"; // Hearts
        public const string INCENTIVIZED_AD_ZONE_4 = "YOUR_AD_ZONE_4"; // Continue After Loss
        public const string INCENTIVIZED_AD_ZONE_5 = "YOUR_AD_ZONE_5"; // Refresh Quests
    }
}
