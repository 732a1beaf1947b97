/*
 * Maps route names to relative server paths. DefaultRoutes maps each registered name to itself.
 * The public constructor starts from that same table, then replaces or adds entries from
 * routeOverrides, so a caller can redirect any route by its name. Callers look paths up through
 * the indexer using the constants below as names.
 */
using System.Collections.Generic;

namespace TorneVik.Client.Services
{
    public class NetworkingRoutes
    {
        /// <summary>
        /// Built with the private constructor, so it holds only the identity mappings.
        /// </summary>
        internal static readonly NetworkingRoutes DefaultRoutes = new NetworkingRoutes();
        private readonly Dictionary<string, string> _routes;

        public const string Batching = "$batch";
        public const string BatchingParallel = "$batchparallel";
        public const string AuthorizePusher = "pusher/authenticate";
        public const string AutoLogin = "me/sessions";
        public const string MultipleAccountAutoLogin = "me/sessions/autologin";
        /// <summary>
        /// Login and AutoLogin share "me/sessions", as do UpdatePicture and RemovePicture, so each
        /// pair is one dictionary key and an override for one changes both.
        /// </summary>
        public const string Login = "me/sessions";
        public const string CreateAccount = "users";
        public const string Open = "device/open";
        public const string Update = "me/profile";
        public const string UpdateGameCenter = "me/profile/gamecenter";
        public const string UpdateGooglePlay = "me/googleplaygames";
        public const string UpdatePicture = "me/picture";
        public const string RemovePicture = "me/picture";
        public const string Features = "config/features";
        public const string AdjustInventory = "inventory/adjust";
        public const string UpdateInventory = "inventory/me/inventory";
        public const string AllPossibleInventory = "inventory/all-possible-inventory";
        public const string CommodityManifest = "commodities/manifest";
        public const string GetBuffsManifest = "buffs/manifest";
        public const string GetUserActiveBuffs = "buffs/me/active";
        public const string GetUserBuff = "buffs/{id}/info";
        public const string GetFacebookGiftingCooldowns = "me/facebook-gifting/cooldowns";
        public const string SendFacebookGift = "me/facebook-gifting";
        public const string TestServerEvent = "debug-menu/test-server-event";

        private NetworkingRoutes()
        {
            // The collection-initializer indexer form is used because the shared path values would
            // make Add throw on a duplicate key.
            _routes = new Dictionary<string, string>
            {
                [Batching] = Batching,
                [BatchingParallel] = BatchingParallel,
                [AuthorizePusher] = AuthorizePusher,
                [AutoLogin] = AutoLogin,
                [MultipleAccountAutoLogin] = MultipleAccountAutoLogin,
                [Login] = Login,
                [CreateAccount] = CreateAccount,
                [Open] = Open,
                [Update] = Update,
                [UpdateGameCenter] = UpdateGameCenter,
                [UpdateGooglePlay] = UpdateGooglePlay,
                [UpdatePicture] = UpdatePicture,
                [RemovePicture] = RemovePicture,
                [Features] = Features,
                [AdjustInventory] = AdjustInventory,
                [UpdateInventory] = UpdateInventory,
                [AllPossibleInventory] = AllPossibleInventory,
                [CommodityManifest] = CommodityManifest,
                [TestServerEvent] = TestServerEvent
            };
        }

        public NetworkingRoutes(Dictionary<string, string> routeOverrides)
            : this()
        {
            foreach (var overrideEntry in routeOverrides)
            {
                // Indexer assignment replaces an existing name or adds a new one; e.g. overriding
                // "users" with "v2/users" makes this["users"] return "v2/users".
                _routes[overrideEntry.Key] = overrideEntry.Value;
            }
        }

        public string this[string routeName]
        {
            // A name absent from the table throws KeyNotFoundException; there is no fallback to
            // the name itself.
            get { return _routes[routeName]; }
        }
    }
}
