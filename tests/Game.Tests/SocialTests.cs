using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvtaTix.Store;
using EvtaTix.TransactionServer;
using Facebook.Unity;
using GameServer;
using Newtonsoft.Json;
using Pantheon;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using Constants = EvtaTix.Constants.Constants;

namespace Game.Tests
{
    /// <summary>
    /// Social and live events (001) through the game's classes against the transaction server's
    /// stand-in: guilds, event timers, the inbox.
    /// </summary>
    [Collection(UnityEngineCollection.Name)]
    public class SocialTests : IDisposable
    {
        /// <summary>
        /// One server for these tests: the transaction managers read GAME_SERVER_URL once, at their first call.
        /// </summary>
        private static readonly Server SharedServer = Server.Start();

        private readonly Server _server;
        private GameManager _game;

        /// <summary>
        /// The game's managers, started as the game manager scene starts them, with the player's identity
        /// (AuthManager.Init, as the start-up asks for it), against a fresh server state.
        /// </summary>
        public SocialTests()
        {
            _server = SharedServer;
            _server.State.Progress.Clear();
            _server.State.ClockOffset = TimeSpan.Zero;
            _game = StartGame(_server);
        }

        private static GameManager StartGame(Server server)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
            // Each test is a new run of the game: the Facebook SDK starts uninitialised (its initialisation is
            // where AuthManager starts listening for login requests), and the game's event hub holds none of an
            // earlier run's listeners.
            GameLaunch.New();
            typeof(FB).GetProperty(nameof(FB.IsInitialized)).SetValue(null, false);
            typeof(Events).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(Events), true));
            EngineHost.PaceRealTime = true;
            Player.Boot("GameManagerScene");
            EngineHost.Run(3);
            GameManager game = SingletonGameObject<GameManager>.Instance;
            game.AuthManager.Init();
            Assert.True(EngineHost.RunUntil(() => game.AuthManager.Authenticated, 300));
            return game;
        }

        public void Dispose()
        {
            StopGame();
            EngineHost.PaceRealTime = false;
        }

        private static void StopGame()
        {
            GameLaunch.End();
            EngineHost.Quit();
        }

        private static TransactionResult Call(Action<Action<TransactionResult>> request)
        {
            TransactionResult result = null;
            request(r => result = r);
            Assert.True(EngineHost.RunUntil(() => result != null, 600));
            return result;
        }

        /// <summary>
        /// A popup's prefab registered with UIManager, as its UI content's loading does.
        /// </summary>
        private static void RegisterPopup(string prefabPath)
        {
            SingletonGameObject<UIManager>.Instance.RegisterPopup(Resources.Load<GameObject>(prefabPath).GetComponent<PopupController>());
        }

        private static PlayerGuild PlayerGuild
        {
            get { return SingletonGameObject<PlayerPersistenceManager>.Instance.PlayerGuild; }
        }

        private static long Millis(DateTime time)
        {
            return new DateTimeOffset(time).ToUnixTimeMilliseconds();
        }

        [Fact]
        public void AGuildIsCreatedItsChatIsSentAndReadBackAndItsLeaderDeletesIt()
        {
            GuildTransactionManager guilds = GuildTransactionManager.Instance;
            Assert.True(Call(cb => guilds.CreateGuild("Otters", "We swim", "otter", "en", true, cb)).Successful);
            // A player in a guild cannot found another.
            Assert.Equal(409, Call(cb => guilds.CreateGuild("Beavers", "", "beaver", "en", true, cb)).StatusCode);

            _game.GuildManager.GetPlayerGuild();
            Assert.True(EngineHost.RunUntil(() => PlayerGuild != null, 600));
            Assert.Equal("Otters", PlayerGuild.Guild.Name);
            Assert.Equal(1, PlayerGuild.Guild.Size);
            Assert.Equal(_game.AuthManager.IdentityId, PlayerGuild.GuildMember.UserId);
            Assert.True(GuildUtils.IAmGuildLeader());

            Assert.True(Call(cb => guilds.PostGuildMessage(JsonConvert.SerializeObject(new { Body = "Hello, club!" }), cb)).Successful);
            List<GuildMessage> messages = JsonConvert.DeserializeObject<List<GuildMessage>>(Call(cb => guilds.FetchGuildMessages(0, cb)).Data);
            GuildMessage message = Assert.Single(messages);
            Assert.Equal("Hello, club!", message.Body);
            Assert.Equal(PlayerGuild.Guild.ID, message.GuildID);
            // The chat shows it as the player's own, framed as the leader's.
            Assert.Equal(_game.AuthManager.IdentityId, message.CreatorUserID);
            Assert.Equal(GuildUtils.ROLE_LEADER, message.CreatorGuildRole);

            // The leader deletes it from the settings: the club button, then yes.
            SettingsPopupController settings = OpenSettings();
            Transform clubButton = settings.transform.Find("GuildButton");
            Assert.True(clubButton.gameObject.activeSelf);
            clubButton.GetComponent<Button>().onClick.Invoke();
            ConfirmationPopupController confirmation = UnityEngine.Object.FindObjectOfType<ConfirmationPopupController>();
            confirmation.transform.Find("YesButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => PlayerGuild == null, 600));
            EngineHost.Run(2);

            Assert.Empty(TransactionServerRoutes.Guilds(_server.State));
            Assert.False(clubButton.gameObject.activeSelf);
        }

        [Fact]
        public void APlayerJoinsAGuildAsAMemberRankedByScoreAndLeavesIt()
        {
            var rivals = new ServerGuild { ID = "rivals", Name = "Rivals", IsOpen = true };
            rivals.Members.Add(new ServerGuildMember { UserId = "ann", PlayerName = "Ann", Role = TransactionServerRoutes.Leader, Score = 300 });
            TransactionServerRoutes.Guilds(_server.State).Add(rivals);

            // As a guild invite's acceptance does (SocialManager).
            _game.GuildManager.JoinGuild("rivals");
            Assert.True(EngineHost.RunUntil(() => PlayerGuild != null, 600));
            Assert.Equal("Rivals", PlayerGuild.Guild.Name);
            Assert.Equal(2, PlayerGuild.Guild.Size);
            Assert.Equal(GuildUtils.ROLE_MEMBER, PlayerGuild.GuildMember.Role);
            // Ann's score puts the new member second.
            Assert.Equal(2, PlayerGuild.GuildMember.Rank);
            Assert.False(GuildUtils.IAmGuildLeader());

            List<GuildMember> members = JsonConvert.DeserializeObject<List<GuildMember>>(Call(cb => GuildTransactionManager.Instance.FetchGuildMembers("rivals", cb)).Data);
            Assert.Equal(new[] { "Ann", "Guest" }, members.Select(m => m.PlayerName));
            Assert.Equal(new[] { 1, 2 }, members.Select(m => m.Rank));

            // A member may not delete the guild; the settings' club button makes it leave instead.
            Assert.Equal(403, Call(cb => GuildTransactionManager.Instance.DeleteGuild(cb)).StatusCode);
            _game.GuildManager.QuitGuild(_game.AuthManager.IdentityId);
            Assert.True(EngineHost.RunUntil(() => PlayerGuild == null, 600));

            Assert.Equal(new[] { "ann" }, rivals.Members.Select(m => m.UserId));
        }

        [Fact]
        public void TheLadderEventsTimerCountsDownOnTheServersClockAndEndsWhenTheServerSaysItHasEnded()
        {
            // The server's clock runs three hours ahead of this machine's.
            _server.State.ClockOffset = TimeSpan.FromHours(3);
            DateTime serverNow = _server.State.Now;
            SocialRoutes.State(_server.State).LadderEvents.Add(new ServerLadderEvent
            {
                EventId = "ladder1", RegionId = 2,
                StartTimeMillis = Millis(serverNow.AddMinutes(-5)), EndTimeMillis = Millis(serverNow.AddSeconds(90))
            });

            PlayerEventsManager events = SingletonGameObject<PlayerEventsManager>.Instance;
            events.FetchCurrentLadderEvent();
            Assert.True(EngineHost.RunUntil(() => events.CurrentLadderEvent != null, 600));
            PlayerLadderEvent ladder = events.CurrentLadderEvent;
            Assert.Equal(2, ladder.RegionId);
            Assert.True(ladder.IsEventActive);

            var text = new GameObject("Countdown").AddComponent<Text>();
            int expired = 0;
            var timer = new EventTimer<PlayerLadderEvent>(text, ladder, text) { OnTimerExpired = () => expired++ };
            timer.StartTimer();
            EngineHost.Run(2);
            Assert.Contains(text.text, new[] { "01:30", "01:29", "01:28" });
            Assert.Equal(0, expired);

            // Two minutes pass on the server: its next reply moves the game's clock past the end, and no
            // ladder event runs any more.
            _server.State.ClockOffset += TimeSpan.FromMinutes(2);
            events.FetchCurrentLadderEvent();
            Assert.True(EngineHost.RunUntil(() => events.CurrentLadderEvent == null, 600));
            EngineHost.Run(30);

            Assert.True(ladder.Expired);
            Assert.Equal(1, expired);
        }

        [Fact]
        public void AnInboxRewardIsListedAndClaimedIntoTheInventory()
        {
            // The items the economy knows, as the start-up loads them.
            SingletonGameObject<StoreManager>.Instance.FetchRemoteData();
            Assert.True(EngineHost.RunUntil(() => GameStoreData.Instance.ItemExists(Constants.HardCurrencyItemID), 600));
            // The social panel, as the map's HUD holds it: its inbox tab is tapped.
            GameObject socialPanel = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Content/Social/SocialPanel"));
            socialPanel.transform.Find("Tabs/Inbox").GetComponent<Button>().onClick.Invoke();

            // A new player's welcome gift is listed.
            MailManager mail = _game.MailManager;
            var list = socialPanel.transform.Find("Panel/Inbox/List").GetComponent<InboxListView>();
            Assert.True(EngineHost.RunUntil(() => list.DataSource.Count == 1, 600));
            InboxDataItem gift = Assert.Single(mail.Mail);
            Assert.Equal(MailManager.MAIL_CUSTOMER_SERVICE, gift.Type);
            Assert.Equal(10, gift.Payload.reward[Constants.HardCurrencyItemID]);
            InboxItemComponent row = list.Container.GetComponentsInChildren<InboxItemComponent>().Single(r => r.gameObject.activeInHierarchy);

            // Its claim button is tapped.
            row.ButtonAccept.onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => mail.Mail.Count == 0 && list.DataSource.Count == 0, 600));

            Assert.Equal(60, GameStoreData.Instance.GetHardCurrencyBalance());
            Assert.Equal(60, TransactionRoutes.Items(_server.State)[Constants.HardCurrencyItemID]);
            Assert.Empty(SocialRoutes.State(_server.State).Mail);
            // Claimed once: the server refuses it again.
            Assert.Equal(404, Call(cb => PlayerTransactionManager.Instance.ConsumeMail(gift.ID, cb)).StatusCode);
        }
    
        [Fact]
        public void AFacebookLoginAnswersCancelledAndTheGameStaysAGuest()
        {
            RegisterPopup("Content/Social/ProcessingPopup");
            string identity = _game.AuthManager.IdentityId;
            var opened = new List<string>();
            bool loginCompleted = false;
            Events.EventDelegate<PopupEvent> onPopup = e =>
            {
                if (e.Type == PopupEvent.EventType.OpenPopup) opened.Add(e.PopupController.GetType().Name);
            };
            Events.EventDelegate<AuthEvent> onAuth = e => loginCompleted |= e.EventType == AuthEvent.Type.FBLoginRequestComplete;
            Events.Instance.AddListener(onPopup);
            Events.Instance.AddListener(onAuth);

            // What the settings' and the incentive's Facebook buttons do for a player not logged in.
            Events.Instance.Raise(new AuthEvent { EventType = AuthEvent.Type.FBLoginRequested });
            EngineHost.Run(60);
            Events.Instance.RemoveListener(onPopup);
            Events.Instance.RemoveListener(onAuth);

            // The login waited on Facebook, which answered cancelled: the wait is over and nothing followed.
            Assert.Equal(new[] { nameof(ProcessingPopupController) }, opened);
            Assert.False(SingletonGameObject<UIManager>.Instance.IsPopupActive<ProcessingPopupController>());
            Assert.False(loginCompleted);
            Assert.False(FB.IsLoggedIn);
            Assert.False(_game.AuthManager.IsFacebookLoggedIn);
            // Still the same guest, whose progress nobody offered to overwrite.
            Assert.Equal(identity, _game.AuthManager.IdentityId);
            Assert.DoesNotContain(_server.State.Log, call => call.Contains("player/progress") || call.Contains("facebookData"));
        }
    
        /// <summary>
        /// The settings popup as the map's settings button opens it.
        /// </summary>
        private static SettingsPopupController OpenSettings()
        {
            RegisterPopup("Content/Social/SettingsPopup");
            RegisterPopup("Content/Social/ConfirmationPopup");
            SettingsPopupController settings = SingletonGameObject<UIManager>.Instance.OpenPopup<SettingsPopupController>();
            settings.Init();
            return settings;
        }

        private static Toggle SettingsToggle(SettingsPopupController settings, string name)
        {
            return settings.transform.Find(name).GetComponent<Toggle>();
        }

        [Fact]
        public void SettingsTurnTheMusicAndNotificationsOffAndAreShownSoAfterARestart()
        {
            PlayerPersistenceManager player = SingletonGameObject<PlayerPersistenceManager>.Instance;
            player.MusicDisabled = false;
            player.NotificationsDisabled = false;
            try
            {
                SettingsPopupController settings = OpenSettings();
                Assert.False(SettingsToggle(settings, "MusicToggle").isOn);
                Assert.True(SettingsToggle(settings, "NotificationToggle").isOn);
                // With no guild there is no club button.
                Assert.False(settings.transform.Find("GuildButton").gameObject.activeSelf);

                SettingsToggle(settings, "MusicToggle").isOn = true;
                SettingsToggle(settings, "NotificationToggle").isOn = false;
                Assert.True(player.MusicDisabled);
                Assert.True(player.NotificationsDisabled);

                // The game runs again.
                StopGame();
                _game = StartGame(_server);
                settings = OpenSettings();
                Assert.True(SettingsToggle(settings, "MusicToggle").isOn);
                Assert.False(SettingsToggle(settings, "NotificationToggle").isOn);
                Assert.True(SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled);
            }
            finally
            {
                SingletonGameObject<PlayerPersistenceManager>.Instance.MusicDisabled = false;
                SingletonGameObject<PlayerPersistenceManager>.Instance.NotificationsDisabled = false;
            }
        }
    
        [Fact]
        public void ADeepLinkReachesItsCommandWhichOpensTheSocialPanelOnTheInbox()
        {
            // The social panel, as the map's HUD holds it.
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Content/Social/SocialPanel"));
            SocialPanelController panel = SingletonGameObject<SocialPanelController>.Instance;
            Assert.False(panel.IsOpen());
            bool received = false;
            Events.EventDelegate<DeepLinkReceivedEvent> onLink = e => received = true;
            Events.Instance.AddListener(onLink);

            // The device opens the game with the link; the map then handles the links waiting.
            Cymetec.CymetecPlatform.Instance.OpenDeepLink(new Uri("hunters://open/social/inbox"));
            Assert.True(received);
            Events.Instance.RemoveListener(onLink);
            Assert.Equal(0, _game.Commands.QueuedCommandsCount);
            SingletonGameObject<NotificationsManager>.Instance.ProcessPendingDeepLinks();
            Assert.Equal(1, _game.Commands.QueuedCommandsCount);

            _game.Commands.ExecuteCommand();
            Assert.True(panel.IsOpen());
            Assert.IsType<InboxPanelWidget>(panel.GetActiveWidgetController());
            // The inbox asks for the player's mail as it opens.
            Assert.True(EngineHost.RunUntil(() => _server.State.Log.Contains("GET game/mail/messages"), 600));
        }

        [Fact]
        public void ADeepLinkToATabTheSocialPanelLacksIsPassedOverAndTheLinksAfterItStillWork()
        {
            NotificationsManager notifications = SingletonGameObject<NotificationsManager>.Instance;
            Cymetec.CymetecPlatform.Instance.OpenDeepLink(new Uri("hunters://open/social/friends"));
            notifications.ProcessPendingDeepLinks();
            Assert.Equal(0, _game.Commands.QueuedCommandsCount);

            Cymetec.CymetecPlatform.Instance.OpenDeepLink(new Uri("hunters://open/social/inbox"));
            notifications.ProcessPendingDeepLinks();
            Assert.Equal(1, _game.Commands.QueuedCommandsCount);
        }
    }
}
