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
using TorneVik.Client.Services;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using Constants = EvtaTix.Constants.Constants;

namespace Game.Tests
{
    /// <summary>
    /// Social and live events (001, issue 14) through the game's classes against the transaction server's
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
        private readonly GameManager _game;

        /// <summary>
        /// The game's managers, started as the game manager scene starts them, with the player's identity
        /// (AuthManager.Init, as the start-up asks for it), against a fresh server state.
        /// </summary>
        public SocialTests()
        {
            _server = SharedServer;
            _server.State.Progress.Clear();
            _server.State.ClockOffset = TimeSpan.Zero;
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", _server.Url);
            // Each test is a new run of the game: the Facebook SDK starts uninitialised, and the game's event
            // hub holds none of an earlier run's listeners.
            typeof(FB).GetProperty(nameof(FB.IsInitialized)).SetValue(null, false);
            typeof(Events).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(Events), true));
            EngineHost.PaceRealTime = true;
            Player.Boot("GameManagerScene");
            EngineHost.Run(3);
            _game = SingletonGameObject<GameManager>.Instance;
            _game.AuthManager.Init();
            Assert.True(EngineHost.RunUntil(() => _game.AuthManager.Authenticated, 300));
        }

        /// <summary>
        /// The services the game manager scene's bootstrap started stop with the game.
        /// </summary>
        public void Dispose()
        {
            if (TorneVikServices.IsInitialized)
            {
                bool stopped = false;
                TorneVikServices.ShutDown(() => stopped = true);
                EngineHost.RunUntil(() => stopped, 600);
            }
            EngineHost.Quit();
            EngineHost.PaceRealTime = false;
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

            // What the settings' club button does for a leader.
            bool unset = false;
            Events.EventDelegate<GuildUnsetEvent> onUnset = e => unset = true;
            Events.Instance.AddListener(onUnset);
            _game.GuildManager.DeleteGuild();
            Assert.True(EngineHost.RunUntil(() => unset, 600));
            Events.Instance.RemoveListener(onUnset);

            Assert.Null(PlayerGuild);
            Assert.Empty(TransactionServerRoutes.Guilds(_server.State));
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

            MailManager mail = _game.MailManager;
            bool populated = false;
            Events.EventDelegate<MailEvent> onMail = e => populated |= e.EventType == MailEvent.Type.Populated;
            Events.Instance.AddListener(onMail);
            mail.GetMail();
            Assert.True(EngineHost.RunUntil(() => populated, 600));
            Events.Instance.RemoveListener(onMail);

            // A new player's welcome gift.
            InboxDataItem gift = Assert.Single(mail.Mail);
            Assert.Equal(MailManager.MAIL_CUSTOMER_SERVICE, gift.Type);
            Assert.Equal(10, gift.Payload.reward[Constants.HardCurrencyItemID]);

            // What the inbox's claim button does.
            mail.ConsumeMail(new List<string> { gift.ID });
            Assert.True(EngineHost.RunUntil(() => mail.Mail.Count == 0, 600));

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
    }
}
