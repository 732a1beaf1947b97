// Stand-in for the game's transaction server (EvtaTix.TransactionServer, under game/): the live-event and
// mail routes PlayerTransactionManager calls (the ladder event with its checkpoint and winners, the
// progress event, the inbox), answered in the JSON the client reads, from the events and mail this server
// keeps. A new player's inbox holds a welcome gift.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    /// <summary>
    /// A live event's times, as milliseconds since the epoch.
    /// </summary>
    public class ServerEvent
    {
        public string EventId { get; set; }
        public long StartTimeMillis { get; set; }
        public long EndTimeMillis { get; set; }
    }

    public class ServerLadderEvent : ServerEvent
    {
        public int RegionId { get; set; }
        /// <summary>
        /// The ladder's last level: finishing it completes the ladder.
        /// </summary>
        public bool CompletedByUser { get; set; }
        public int CheckpointLevelId { get; set; }
        public List<string> Winners { get; } = new List<string>();
    }

    public class ServerProgressEvent : ServerEvent
    {
        /// <summary>
        /// Level id to the prize (commodity key to quantity) for completing it during the event.
        /// </summary>
        public Dictionary<int, Dictionary<string, int>> LevelToPrizes { get; } = new Dictionary<int, Dictionary<string, int>>();
    }

    public class ServerMail
    {
        public string ID { get; set; }
        public long SentTimeMillis { get; set; }
        public string Type { get; set; }
        public string SenderName { get; set; }
        public string TemplateId { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        /// <summary>
        /// What consuming the message adds to the inventory, or null.
        /// </summary>
        public Dictionary<string, int> Reward { get; set; }
    }

    public class SocialState
    {
        public List<ServerLadderEvent> LadderEvents { get; } = new List<ServerLadderEvent>();
        public List<ServerProgressEvent> ProgressEvents { get; } = new List<ServerProgressEvent>();
        public List<ServerMail> Mail { get; } = new List<ServerMail>();
    }

    public static class SocialRoutes
    {
        private const string SocialKey = "transaction.social";

        public static void Add(Server server)
        {
            // The ladder event
            server.Get("game/events/ladder", r => Running(r, State(r.State).LadderEvents) is ServerLadderEvent e
                ? TransactionRoutes.Json(new { eventId = e.EventId, e.StartTimeMillis, e.EndTimeMillis, e.RegionId, e.CompletedByUser })
                : TransactionRoutes.Json(string.Empty), needsUser: false);
            server.Post("game/events/ladder/level", ReportLadderLevel, needsUser: false);
            server.Get("game/events/ladder/{eventId}/checkpoint", r => Ladder(r) is ServerLadderEvent e ? TransactionRoutes.Json(new { levelId = e.CheckpointLevelId }) : NotFound(), needsUser: false);
            server.Delete("game/events/ladder/{eventId}/checkpoint", r =>
            {
                ServerLadderEvent ladder = Ladder(r);
                if (ladder == null)
                {
                    return NotFound();
                }
                ladder.CheckpointLevelId = 0;
                return TransactionRoutes.Json(string.Empty);
            }, needsUser: false);
            server.Get("game/events/ladder/{eventId}/winners", r => Ladder(r) is ServerLadderEvent e
                ? TransactionRoutes.Json(e.Winners.Select(name => new { facebookId = string.Empty, facebookName = name }))
                : NotFound(), needsUser: false);

            // The progress event
            server.Put("game/events/progress", r => Running(r, State(r.State).ProgressEvents) is ServerProgressEvent e
                ? TransactionRoutes.Json(new
                {
                    eventId = e.EventId, e.StartTimeMillis, e.EndTimeMillis,
                    levelToPrizes = e.LevelToPrizes.ToDictionary(p => p.Key.ToString(), p => new { reward = p.Value })
                })
                : TransactionRoutes.Json(string.Empty), needsUser: false);

            // The inbox: listing, and consuming one message or several (which adds their rewards)
            server.Get("game/mail/messages", r => TransactionRoutes.Json(State(r.State).Mail.Select(MailJson)), needsUser: false);
            server.Delete("game/mail/message/{id}", r => Consume(r, new[] { r["id"] }), needsUser: false);
            server.Delete("game/mail/messages", r => Consume(r, JsonSerializer.Deserialize<string[]>(r.Body)), needsUser: false);
        }

        public static SocialState State(GameState state)
        {
            if (!state.Progress.TryGetValue(SocialKey, out object social))
            {
                var fresh = new SocialState();
                fresh.Mail.Add(new ServerMail
                {
                    ID = Guid.NewGuid().ToString("N"),
                    SentTimeMillis = new DateTimeOffset(state.Now).ToUnixTimeMilliseconds(),
                    Type = "CUSTOMER_SERVICE",
                    SenderName = "Support",
                    TemplateId = "FREE_RESPONSE",
                    Parameters = new Dictionary<string, string> { { "Message", "Welcome! Here is a gift to start with." } },
                    Reward = new Dictionary<string, int> { { "HARD_CURRENCY", 10 } }
                });
                social = fresh;
                state.Progress[SocialKey] = social;
            }
            return (SocialState)social;
        }

        private static RawReply NotFound()
        {
            return new RawReply { Body = new byte[0], StatusCode = 404 };
        }

        /// <summary>
        /// The event running now on the server's clock, or null.
        /// </summary>
        private static T Running<T>(RouteRequest r, List<T> events) where T : ServerEvent
        {
            long now = new DateTimeOffset(r.State.Now).ToUnixTimeMilliseconds();
            return events.FirstOrDefault(e => e.StartTimeMillis <= now && now < e.EndTimeMillis);
        }

        private static ServerLadderEvent Ladder(RouteRequest r)
        {
            return State(r.State).LadderEvents.FirstOrDefault(e => e.EventId == r["eventId"]);
        }

        /// <summary>
        /// The body is (event id, level id, life key, apply reward, add to winners, replay log, score)
        /// as Item1..Item7. The level becomes the checkpoint; the ladder's last level completes it and
        /// puts the player among the winners. The reply is the player's inventory.
        /// </summary>
        private static object ReportLadderLevel(RouteRequest r)
        {
            JsonElement body = JsonDocument.Parse(r.Body).RootElement;
            ServerLadderEvent ladder = Running(r, State(r.State).LadderEvents);
            if (ladder == null || body.GetProperty("Item1").GetString() != ladder.EventId)
            {
                return NotFound();
            }

            ladder.CheckpointLevelId = int.TryParse(body.GetProperty("Item2").GetString(), out int levelId) ? levelId : 0;
            if (body.GetProperty("Item4").GetBoolean())
            {
                ladder.CompletedByUser = true;
            }
            if (body.GetProperty("Item5").GetBoolean())
            {
                ladder.Winners.Add(TransactionRoutes.PlayerName);
            }
            return TransactionRoutes.Json(new { playerInventory = new { inventory = TransactionRoutes.Items(r.State) } });
        }

        private static object MailJson(ServerMail mail)
        {
            return new
            {
                mail.ID, mail.SentTimeMillis, mail.Type, mail.SenderName,
                BodyTemplate = new { mail.TemplateId, mail.Parameters },
                Payload = mail.Reward == null ? null : new { reward = mail.Reward }
            };
        }

        /// <summary>
        /// The messages leave the inbox and their rewards go to the inventory; the reply is the
        /// inventory. A message not in the inbox is refused (404) and nothing is consumed.
        /// </summary>
        private static object Consume(RouteRequest r, string[] ids)
        {
            List<ServerMail> mail = State(r.State).Mail;
            List<ServerMail> consumed = mail.Where(m => ids.Contains(m.ID)).ToList();
            if (ids.Length == 0 || consumed.Count != ids.Distinct().Count())
            {
                return NotFound();
            }

            Dictionary<string, int> items = TransactionRoutes.Items(r.State);
            foreach (ServerMail message in consumed)
            {
                mail.Remove(message);
                foreach (KeyValuePair<string, int> reward in message.Reward ?? new Dictionary<string, int>())
                {
                    items[reward.Key] = (items.TryGetValue(reward.Key, out int held) ? held : 0) + reward.Value;
                }
            }
            return TransactionRoutes.Json(new { inventory = items });
        }
    }
}
