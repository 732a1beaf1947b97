// Stand-in for the game's transaction server (EvtaTix.TransactionServer, under game/): the guild routes
// GuildTransactionManager calls (guilds, members, chat messages, the guild event with its lives, quests and
// levels), answered in the JSON the client reads, from the guilds this server keeps. The caller is the
// player the request's identityId header names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class ServerGuildMember
    {
        public string UserId { get; set; }
        public string PlayerName { get; set; }
        public string Role { get; set; }
        public int Score { get; set; }
        public long JoinTimeMillis { get; set; }
    }

    public class ServerGuildMessage
    {
        public string ID { get; set; }
        public string CreatorUserID { get; set; }
        public string CreatorGuildRole { get; set; }
        public long CreationTimeMillis { get; set; }
        public string Body { get; set; }
    }

    /// <summary>
    /// A guild event: a region of levels the members play until it ends, with lives of its own.
    /// </summary>
    public class ServerGuildEvent
    {
        public string EventId { get; set; }
        public string RegionId { get; set; }
        public long StartTimeMillis { get; set; }
        public long EndTimeMillis { get; set; }
        public Dictionary<string, int> LivesByUser { get; } = new Dictionary<string, int>();
        /// <summary>
        /// Quest id to state (COMPLETED, CLAIMED) by user.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> QuestsByUser { get; } = new Dictionary<string, Dictionary<string, string>>();
    }

    public class ServerGuild
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MOTD { get; set; }
        public bool IsOpen { get; set; }
        public string LanguageCode { get; set; }
        public string Icon { get; set; }
        public long CreationTimeMillis { get; set; }
        public List<ServerGuildMember> Members { get; } = new List<ServerGuildMember>();
        public List<ServerGuildMessage> Messages { get; } = new List<ServerGuildMessage>();
        public ServerGuildEvent Event { get; set; }
    }

    public static class TransactionServerRoutes
    {
        public const string Leader = "LEADER";
        public const string Member = "MEMBER";
        public const int EventMaxLives = 5;
        private const string GuildsKey = "transaction.guilds";

        public static void Add(Server server)
        {
            server.Post("game/guild", CreateGuild, needsUser: false);
            server.Delete("game/guild", DeleteGuild, needsUser: false);
            server.Get("game/guildMember", r => PlayerGuild(r, GuildOf(r)), needsUser: false);
            server.Get("game/guildMember/{guildId}", r => Find(r, r["guildId"]) is ServerGuild guild ? TransactionRoutes.Json(guild.Members.Select(m => MemberJson(guild, m))) : NotFound(), needsUser: false);
            server.Post("game/guildMember/{guildId}", JoinGuild, needsUser: false);
            server.Delete("game/guildMember/{memberId}", LeaveGuild, needsUser: false);
            server.Post("game/guildMessage", PostMessage, needsUser: false);
            server.Get("game/guildMessage", FetchMessages, needsUser: false);

            // The guild event
            server.Get("game/guildEvent", r => EventOf(r) is ServerGuildEvent e ? TransactionRoutes.Json(new { e.EventId, GuildId = GuildOf(r).ID, e.RegionId, e.StartTimeMillis, e.EndTimeMillis }) : TransactionRoutes.Json(string.Empty), needsUser: false);
            server.Get("game/guild/lives", r => EventOf(r) is ServerGuildEvent e ? Lives(r, e, 0) : NotFound(), needsUser: false);
            server.Put("game/guild/life", r => EventOf(r) is ServerGuildEvent e ? Lives(r, e, -1) : NotFound(), needsUser: false);
            server.Put("game/guild/refillLives", r => EventOf(r) is ServerGuildEvent e ? Lives(r, e, EventMaxLives) : NotFound(), needsUser: false);
            server.Post("game/guildEvent/level", ReportEventLevel, needsUser: false);
            server.Get("game/guildEvent/quests", r => TransactionRoutes.Json(EventOf(r) is ServerGuildEvent e ? Quests(r, e).Select(q => new { id = q.Key, state = q.Value }).ToArray() : new object[0]), needsUser: false);
            server.Post("game/guildEvent/completeQuest/{eventId}/{questId}", r => SetQuest(r, "COMPLETED"), needsUser: false);
            server.Post("game/guildEvent/claimQuest/{eventId}/{questId}", r => SetQuest(r, "CLAIMED"), needsUser: false);
        }

        public static List<ServerGuild> Guilds(GameState state)
        {
            if (!state.Progress.TryGetValue(GuildsKey, out object guilds))
            {
                guilds = new List<ServerGuild>();
                state.Progress[GuildsKey] = guilds;
            }
            return (List<ServerGuild>)guilds;
        }

        private static string Caller(RouteRequest r)
        {
            return r.Headers.TryGetValue("identityId", out string id) ? id : string.Empty;
        }

        private static ServerGuild Find(RouteRequest r, string guildId)
        {
            return Guilds(r.State).FirstOrDefault(g => g.ID == guildId);
        }

        private static ServerGuild GuildOf(RouteRequest r, string userId = null)
        {
            userId = userId ?? Caller(r);
            return Guilds(r.State).FirstOrDefault(g => g.Members.Any(m => m.UserId == userId));
        }

        private static ServerGuildEvent EventOf(RouteRequest r)
        {
            ServerGuildEvent guildEvent = GuildOf(r)?.Event;
            long now = new DateTimeOffset(r.State.Now).ToUnixTimeMilliseconds();
            return guildEvent != null && guildEvent.StartTimeMillis <= now && now < guildEvent.EndTimeMillis ? guildEvent : null;
        }

        private static long NowMillis(RouteRequest r)
        {
            return new DateTimeOffset(r.State.Now).ToUnixTimeMilliseconds();
        }

        private static RawReply Status(int code)
        {
            return new RawReply { Body = new byte[0], StatusCode = code };
        }

        private static RawReply NotFound()
        {
            return Status(404);
        }

        private static JsonElement Body(RouteRequest r)
        {
            return r.Body.Length == 0 ? default : JsonDocument.Parse(r.Body).RootElement;
        }

        private static string Text(JsonElement body, string name)
        {
            return body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        private static object GuildJson(ServerGuild guild)
        {
            return new { guild.ID, guild.Name, guild.Description, guild.MOTD, guild.IsOpen, guild.LanguageCode, guild.Icon, guild.CreationTimeMillis, Size = guild.Members.Count };
        }

        /// <summary>
        /// A member with the rank of its score in the guild (1 for the highest).
        /// </summary>
        private static object MemberJson(ServerGuild guild, ServerGuildMember member)
        {
            int rank = 1 + guild.Members.Count(m => m.Score > member.Score);
            return new { GuildID = guild.ID, member.UserId, member.PlayerName, FacebookID = string.Empty, member.Role, Rank = rank, member.Score, member.JoinTimeMillis };
        }

        /// <summary>
        /// The caller's guild and membership, with the guild's rank among all guilds by their members'
        /// scores; empty when the caller is in none.
        /// </summary>
        private static RawReply PlayerGuild(RouteRequest r, ServerGuild guild)
        {
            if (guild == null)
            {
                return TransactionRoutes.Json(string.Empty);
            }

            int score = guild.Members.Sum(m => m.Score);
            int rank = 1 + Guilds(r.State).Count(g => g.Members.Sum(m => m.Score) > score);
            ServerGuildMember member = guild.Members.First(m => m.UserId == Caller(r));
            return TransactionRoutes.Json(new { Guild = GuildJson(guild), GuildMember = MemberJson(guild, member), Rank = rank });
        }

        private static ServerGuildMember NewMember(RouteRequest r, string role)
        {
            return new ServerGuildMember { UserId = Caller(r), PlayerName = TransactionRoutes.PlayerName, Role = role, JoinTimeMillis = NowMillis(r) };
        }

        /// <summary>
        /// The caller founds the guild and leads it; a player already in a guild is refused (409).
        /// </summary>
        private static object CreateGuild(RouteRequest r)
        {
            JsonElement body = Body(r);
            string name = Text(body, "GuildName");
            if (string.IsNullOrEmpty(name))
            {
                return Status(400);
            }
            if (GuildOf(r) != null)
            {
                return Status(409);
            }

            var guild = new ServerGuild
            {
                ID = Guid.NewGuid().ToString("N"),
                Name = name,
                Description = Text(body, "Description"),
                Icon = Text(body, "Icon"),
                LanguageCode = Text(body, "LanguageCode"),
                IsOpen = body.TryGetProperty("IsOpen", out JsonElement open) && open.ValueKind == JsonValueKind.True,
                CreationTimeMillis = NowMillis(r)
            };
            guild.Members.Add(NewMember(r, Leader));
            Guilds(r.State).Add(guild);
            return PlayerGuild(r, guild);
        }

        /// <summary>
        /// Only the caller's own guild, and only by its leader (403 otherwise).
        /// </summary>
        private static object DeleteGuild(RouteRequest r)
        {
            ServerGuild guild = GuildOf(r);
            if (guild == null)
            {
                return NotFound();
            }
            if (guild.Members.First(m => m.UserId == Caller(r)).Role != Leader)
            {
                return Status(403);
            }

            Guilds(r.State).Remove(guild);
            return TransactionRoutes.Json(string.Empty);
        }

        private static object JoinGuild(RouteRequest r)
        {
            ServerGuild guild = Find(r, r["guildId"]);
            if (guild == null)
            {
                return NotFound();
            }
            if (GuildOf(r) != null)
            {
                return Status(409);
            }

            guild.Members.Add(NewMember(r, Member));
            return PlayerGuild(r, guild);
        }

        /// <summary>
        /// A member leaves, or the guild's leader removes one; a guild left with no members is gone.
        /// </summary>
        private static object LeaveGuild(RouteRequest r)
        {
            string memberId = r["memberId"];
            ServerGuild guild = GuildOf(r, memberId);
            if (guild == null)
            {
                return NotFound();
            }
            if (memberId != Caller(r) && guild.Members.FirstOrDefault(m => m.UserId == Caller(r))?.Role != Leader)
            {
                return Status(403);
            }

            guild.Members.RemoveAll(m => m.UserId == memberId);
            if (guild.Members.Count == 0)
            {
                Guilds(r.State).Remove(guild);
            }
            return TransactionRoutes.Json(string.Empty);
        }

        /// <summary>
        /// The body is a JSON object whose Body is the text.
        /// </summary>
        private static object PostMessage(RouteRequest r)
        {
            ServerGuild guild = GuildOf(r);
            string text = Text(Body(r), "Body");
            if (guild == null || string.IsNullOrEmpty(text))
            {
                return guild == null ? NotFound() : Status(400);
            }

            var message = new ServerGuildMessage
            {
                ID = Guid.NewGuid().ToString("N"),
                CreatorUserID = Caller(r),
                CreatorGuildRole = guild.Members.First(m => m.UserId == Caller(r)).Role,
                CreationTimeMillis = NowMillis(r),
                Body = text
            };
            guild.Messages.Add(message);
            return TransactionRoutes.Json(MessageJson(guild, message));
        }

        private static object MessageJson(ServerGuild guild, ServerGuildMessage message)
        {
            return new { message.ID, GuildID = guild.ID, message.CreatorUserID, message.CreationTimeMillis, message.Body, message.CreatorGuildRole };
        }

        /// <summary>
        /// A page of the guild's messages, newest first, sent before timeOffsetMillis when it is given.
        /// </summary>
        private static object FetchMessages(RouteRequest r)
        {
            ServerGuild guild = GuildOf(r);
            if (guild == null)
            {
                return NotFound();
            }

            int pageSize = int.TryParse(r["pageSize"], out int size) ? size : 10;
            long before = long.TryParse(r["timeOffsetMillis"], out long offset) ? offset : long.MaxValue;
            return TransactionRoutes.Json(guild.Messages.Where(m => m.CreationTimeMillis < before)
                .OrderByDescending(m => m.CreationTimeMillis).Take(pageSize).Select(m => MessageJson(guild, m)));
        }

        /// <summary>
        /// The caller's lives in the event, moved by change (a refill sets them to the most); one
        /// cannot be taken when none is left (409).
        /// </summary>
        private static object Lives(RouteRequest r, ServerGuildEvent guildEvent, int change)
        {
            string user = Caller(r);
            int lives = guildEvent.LivesByUser.TryGetValue(user, out int held) ? held : EventMaxLives;
            if (change == EventMaxLives)
            {
                lives = EventMaxLives;
            }
            else if (lives + change < 0)
            {
                return Status(409);
            }
            else
            {
                lives += change;
            }

            guildEvent.LivesByUser[user] = lives;
            return TransactionRoutes.Json(new { currentLives = lives, nextLifeRefillTimeMillis = 0L });
        }

        /// <summary>
        /// An event level's score counts to the member's score; the reply is the player's inventory.
        /// </summary>
        private static object ReportEventLevel(RouteRequest r)
        {
            ServerGuild guild = GuildOf(r);
            JsonElement body = Body(r);
            if (guild?.Event == null || Text(body, "EventId") != guild.Event.EventId)
            {
                return NotFound();
            }

            guild.Members.First(m => m.UserId == Caller(r)).Score += body.TryGetProperty("Score", out JsonElement score) ? score.GetInt32() : 0;
            return TransactionRoutes.Json(new { playerInventory = new { inventory = TransactionRoutes.Items(r.State) } });
        }

        private static Dictionary<string, string> Quests(RouteRequest r, ServerGuildEvent guildEvent)
        {
            if (!guildEvent.QuestsByUser.TryGetValue(Caller(r), out Dictionary<string, string> quests))
            {
                quests = new Dictionary<string, string>();
                guildEvent.QuestsByUser[Caller(r)] = quests;
            }
            return quests;
        }

        /// <summary>
        /// A quest of the running event is completed, then claimed (409 when claimed before it is
        /// completed, or twice); the reply is the player's inventory.
        /// </summary>
        private static object SetQuest(RouteRequest r, string state)
        {
            ServerGuildEvent guildEvent = EventOf(r);
            if (guildEvent == null || guildEvent.EventId != r["eventId"])
            {
                return NotFound();
            }

            Dictionary<string, string> quests = Quests(r, guildEvent);
            quests.TryGetValue(r["questId"], out string current);
            if (state == "CLAIMED" && current != "COMPLETED")
            {
                return Status(409);
            }

            quests[r["questId"]] = state;
            return TransactionRoutes.Json(new { inventory = TransactionRoutes.Items(r.State) });
        }
    }
}
