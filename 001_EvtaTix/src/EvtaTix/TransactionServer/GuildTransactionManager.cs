/*
 * Turns guild, guild-member, guild-message, direct-message and guild-event operations into HTTP
 * requests against the game server. Every public method first calls AssertAuthenticated, and if
 * that returns false it returns without sending anything or invoking resultCallback. Otherwise it
 * appends a relative path, plus any path segments or query string, to the inherited
 * GAME_SERVER_BASE_URL. It serializes any request data to JSON with Json.NET and passes the URL,
 * body and the caller's callback to an inherited ExecuteHTTPGet, Post, Put or Delete helper. The
 * class keeps no per-call state; the only shared values are the static path and parameter
 * constants.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace EvtaTix.TransactionServer
{
    public class GuildTransactionManager : TransactionManager<GuildTransactionManager>
    {

        /// <summary>
        /// Every path here is concatenated directly onto GAME_SERVER_BASE_URL with no slash
        /// inserted, so any separator must already end the base URL.
        /// </summary>
        static readonly string GUILD_SEARCH_URI = "guild/search";

        static readonly string GUILD_URI = "guild";

        static readonly string GUILD_MEMBER_URI = "guildMember";

        static readonly string GUILD_MEMBER_CHANGE_ROLE_URI = "guildMember/changeRole";

        static readonly string GUILD_MEMBER_PROMOTE_LEADER_URI = "guildMember/promoteLeader";

        static readonly string GUILD_MEMBER_SUGGEST_GUILD_URI = "guildMember/suggestGuild";

        static readonly string GUILD_MESSAGE_URI = "guildMessage";

        static readonly string GUILD_DIRECT_MESSAGE_URI = "guildDirectMessage";

        static readonly string GUILD_DIRECT_MESSAGE_MARK_READ_URI = "guildDirectMessage/markRead";

        static readonly string GUILD_DIRECT_MESSAGE_UNREAD_COUNT_URI = "guildDirectMessage/unreadCount";

        static readonly string GUILD_EVENT_URI = "guildEvent";
        static readonly string GUILD_EVENT_LEVEL_URI = "guildEvent/level";
        static readonly string GUILD_EVENT_INVENTORY_URI = "guildEvent/inventory";
        static readonly string GUILD_EVENT_QUESTS_URI = "guildEvent/quests";
        static readonly string GUILD_EVENT_COMPLETE_QUEST_URI = "guildEvent/completeQuest";
        static readonly string GUILD_EVENT_CLAIM_QUEST_URI = "guildEvent/claimQuest";

        /// <summary>
        /// These lives paths sit under guild/ rather than guildEvent/, unlike the other event
        /// constants around them.
        /// </summary>
        static readonly string GUILD_EVENT_CONSUME_LIFE_URI = "guild/life";
        static readonly string GUILD_EVENT_LEADERBOARD_URI = "guildEvent/leaderboard";
        static readonly string GUILD_EVENT_LEADERBOARD_RANK_URI = "guildEvent/leaderboard/rank";
        static readonly string GUILD_EVENT_LIVES_URI = "guild/lives";
        static readonly string GUILD_EVENT_REFILL_LIVES_URI = "guild/refillLives";

        /// <summary>
        /// Query parameter names: the first two are used by FetchGuildMessages, languageCode by
        /// FetchSuggestedGuild and query by SearchGuild.
        /// </summary>
        static readonly string GUILD_MESSAGE_TIMEOFFSET_PARAM_NAME = "timeOffsetMillis";

        static readonly string GUILD_MESSAGE_PAGESIZE_PARAM_NAME = "pageSize";

        static readonly string GUILD_LANGUAGE_PARAM_NAME = "languageCode";

        static readonly string GUILD_SEARCH_PARAM_NAME = "query";

        /// <summary>
        /// Sent as pageSize on every FetchGuildMessages request; callers cannot choose a different
        /// size per call.
        /// </summary>
        public static readonly int GUILD_MESSAGE_PAGE_SIZE = 10;

        /// <summary>
        /// Key string this manager supplies to the base class's PersistentQueueKey property.
        /// </summary>
        protected override string PersistentQueueKey
        {
            get { return "Guild_"; }
        }

        /// <summary>
        /// Sends a GET to the bare guild path with no ID, whereas GetPlayerGuild queries the bare
        /// guildMember path.
        /// </summary>
        [Obsolete("GetGuild is deprecated, please use GetPlayerGuild instead.")]
        public void GetGuild(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_URI;
            ExecuteHTTPGet(guildUrl, resultCallback);
        }

        /// <summary>
        /// Json.NET writes the anonymous object's property names as the JSON keys, so the server
        /// receives GuildName, Description, IsOpen, Icon and LanguageCode. Null strings are written
        /// as JSON null by default. Example: isOpen true gives "IsOpen":true.
        /// </summary>
        public void CreateGuild(string guildName, string description, string icon, string languageCode, bool isOpen, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_URI;
            var guildData = new
            {
                GuildName = guildName,
                Description = description,
                IsOpen = isOpen,
                Icon = icon,
                LanguageCode = languageCode,
            };
            string postBody = JsonConvert.SerializeObject(guildData);
            ExecuteHTTPPost(guildUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// Uses PUT on the same path as CreateGuild, and the body adds MOTD but has no name field,
        /// so the guild name cannot be changed through this call. Neither the URL nor the body
        /// carries a guild ID.
        /// </summary>
        public void EditGuild(string description, string icon, string languageCode, bool isOpen, string motd, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_URI;
            var guildData = new
            {
                Description = description,
                Icon = icon,
                IsOpen = isOpen,
                LanguageCode = languageCode,
                MOTD = motd
            };
            string postBody = JsonConvert.SerializeObject(guildData);
            ExecuteHTTPPut(guildUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        public void SearchGuild(string searchString, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_SEARCH_URI + "?" + GUILD_SEARCH_PARAM_NAME + "=" + WWW.EscapeURL(searchString);
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// guildID is appended unescaped as a path segment; a null ID concatenates as an empty
        /// string, giving a URL ending in "guild/".
        /// </summary>
        public void FetchGuild(string guildID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_URI + "/" + guildID;
            ExecuteHTTPGet(guildUrl, resultCallback);
        }

        /// <summary>
        /// DELETE on the bare guild path; like EditGuild, no guild ID is sent.
        /// </summary>
        public void DeleteGuild(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_URI;
            ExecuteHTTPDelete(guildUrl, resultCallback);
        }

        /// <summary>
        /// GET on the bare guildMember path, with no ID segment.
        /// </summary>
        public void GetPlayerGuild(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// Unlike SearchGuild, languageCode is appended as is, without EscapeURL. Example: "en"
        /// gives a URL ending in "guildMember/suggestGuild?languageCode=en".
        /// </summary>
        public void FetchSuggestedGuild(string languageCode, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_SUGGEST_GUILD_URI + "?" + GUILD_LANGUAGE_PARAM_NAME + "=" + languageCode;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// PUT with body {"GuildMemberId":memberID,"Role":role}; the role string is passed through
        /// without any check here.
        /// </summary>
        public void ChangeGuildMemberRole(string memberID, string role, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string memberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_CHANGE_ROLE_URI;
            var memberData = new
            {
                GuildMemberId = memberID,
                Role = role
            };
            string postBody = JsonConvert.SerializeObject(memberData);
            ExecuteHTTPPut(memberUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// The member ID goes in the path and the PUT uses the overload with no headers or body.
        /// </summary>
        public void PromoteGuildLeader(string memberID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string memberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_PROMOTE_LEADER_URI + "/" + memberID;

            ExecuteHTTPPut(memberUrl, resultCallback);
        }
        /// <summary>
        /// Same guildMember/{id} URL shape as JoinGuild and DeleteGuildMember. Here the segment is
        /// a guild ID and the verb is GET; JoinGuild POSTs with a guild ID, and DeleteGuildMember
        /// DELETEs with a member ID.
        /// </summary>
        public void FetchGuildMembers(string guildID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildMemberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI + "/" + guildID;
            ExecuteHTTPGet(guildMemberUrl, resultCallback);
        }


        public void JoinGuild(string guildID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildMemberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI + "/" + guildID;
            ExecuteHTTPPost(guildMemberUrl, resultCallback);
        }


        /// <summary>
        /// Two path segments in the order guild ID then member ID, for example guildMember/g1/m7.
        /// </summary>
        public void FetchGuildMember(string guildID, string memberID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildMemberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI + "/" + guildID + "/" + memberID;
            ExecuteHTTPGet(guildMemberUrl, resultCallback);
        }

        public void DeleteGuildMember(string memberID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string guildMemberUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI + "/" + memberID;
            ExecuteHTTPDelete(guildMemberUrl, resultCallback);
        }

        /// <summary>
        /// PUT to the bare guildMember path whose body holds only Description.
        /// </summary>
        public void UpdateGuildMemberDescription(string description, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string memberEditUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MEMBER_URI;
            var memberData = new
            {
                Description = description
            };
            string postBody = JsonConvert.SerializeObject(memberData);
            ExecuteHTTPPut(memberEditUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// message is sent verbatim as the body, not serialized here, while the JSON headers are
        /// attached. The caller must therefore pass text that is already JSON.
        /// </summary>
        public void PostGuildMessage(string message, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string messageUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MESSAGE_URI;
            string postBody = message;

            ExecuteHTTPPost(messageUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// pageSize is always added, but timeOffsetMillis is added only when offset is non-zero. So
        /// 0 fetches with no offset, while 1500 gives
        /// "guildMessage?pageSize=10&amp;timeOffsetMillis=1500". Negative offsets are also
        /// appended, since only 0 is excluded.
        /// </summary>
        public void FetchGuildMessages(long offset, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string messageUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_MESSAGE_URI
            + "?" + GUILD_MESSAGE_PAGESIZE_PARAM_NAME + "=" + GUILD_MESSAGE_PAGE_SIZE;
            if (offset != 0)
            {
                messageUrl += "&" + GUILD_MESSAGE_TIMEOFFSET_PARAM_NAME + "=" + offset;
            }

            ExecuteHTTPGet(messageUrl, resultCallback);
        }

        /// <summary>
        /// GET on the bare direct-message path, without a recipient segment.
        /// </summary>
        public void FetchGuildDirectMessageSummaries(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string messageUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_DIRECT_MESSAGE_URI;

            ExecuteHTTPGet(messageUrl, resultCallback);
        }

        /// <summary>
        /// The recipient ID is an unescaped path segment selecting one conversation.
        /// </summary>
        public void FetchGuildDirectMessages(string recipientID, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string messageUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_DIRECT_MESSAGE_URI + "/" + recipientID;

            ExecuteHTTPGet(messageUrl, resultCallback);
        }

        /// <summary>
        /// Unlike PostGuildMessage, the JSON body is built here as {"RecipientId":...,"Body":...},
        /// so message is plain text that Json.NET escapes.
        /// </summary>
        public void PostGuildDirectMessage(string recipientID, string message, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string messageUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_DIRECT_MESSAGE_URI;
            var messageData = new
            {
                RecipientId = recipientID,
                Body = message
            };
            string postBody = JsonConvert.SerializeObject(messageData);
            ExecuteHTTPPost(messageUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// The list is sent as a JSON array, for example ["a","b"], and an empty list sends []. A
        /// null list throws a NullReferenceException at ToArray, after the authentication check and
        /// before any request.
        /// </summary>
        public void MarkReadGuildDirectMessages(List<string> messageIds, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string readUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_DIRECT_MESSAGE_MARK_READ_URI;
            string postBody = JsonConvert.SerializeObject(messageIds.ToArray());
            ExecuteHTTPPut(readUrl, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        /// <summary>
        /// GET on the unreadCount path; nothing is sent beyond the URL.
        /// </summary>
        public void FetchGuildDirectMessagesCount(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string unreadCountUrl = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_DIRECT_MESSAGE_UNREAD_COUNT_URI;
            ExecuteHTTPGet(unreadCountUrl, resultCallback);
        }

        /// <summary>
        /// GET on the bare guildEvent path; no event ID is passed.
        /// </summary>
        public void FetchGuildEvent(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// The event ID is appended unescaped as a path segment.
        /// </summary>
        public void FetchGuildEventLeaderboard(string eventId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_LEADERBOARD_URI + "/" + eventId;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// Same shape as FetchGuildEventLeaderboard but under the leaderboard/rank path.
        /// </summary>
        public void FetchGuildEventLeaderboardRank(string eventId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_LEADERBOARD_RANK_URI + "/" + eventId;
            ExecuteHTTPGet(url, resultCallback);
        }


        /// <summary>
        /// GET on guild/lives; no event ID is passed.
        /// </summary>
        public void FetchGuildEventLives(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_LIVES_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// PUT with no headers or body; the path alone selects the action.
        /// </summary>
        public void ConsumeGuildEventLife(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_CONSUME_LIFE_URI;
            ExecuteHTTPPut(url, resultCallback);
        }

        /// <summary>
        /// Same bodiless PUT form as ConsumeGuildEventLife, against guild/refillLives.
        /// </summary>
        public void RequestRefillGuildEventLife(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_REFILL_LIVES_URI;
            ExecuteHTTPPut(url, resultCallback);
        }

        /// <summary>
        /// Body keys are EventId, LevelId, Score and Log. levelId and score serialize as JSON
        /// numbers, and replayLog is sent as a JSON string under the key Log.
        /// </summary>
        public void ReportEventLevelFinished(string eventId, int levelId, int score, string replayLog, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            var reportData = new
            {
                EventId = eventId,
                LevelId = levelId,
                Score = score,
                Log = replayLog
            };
            string postBody = JsonConvert.SerializeObject(reportData);
            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_LEVEL_URI;
            ExecuteHTTPPost(url, resultCallback, TransactionManager<GuildTransactionManager>.CreateHeaderDictionaryForJSON(), postBody);
        }

        public void FetchGuildInventory(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_INVENTORY_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        public void FetchGuildInventoryItem(string itemId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }

            string url = TransactionManager<GuildTransactionManager>.GAME_SERVER_BASE_URL + GUILD_EVENT_INVENTORY_URI + "/" + itemId;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// The unqualified GAME_SERVER_BASE_URL here and in the next two methods resolves to the
        /// same inherited static field as the qualified form used elsewhere.
        /// </summary>
        public void FetchCompletedGuildQuests(Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }
            string url = GAME_SERVER_BASE_URL + GUILD_EVENT_QUESTS_URI;
            ExecuteHTTPGet(url, resultCallback);
        }

        /// <summary>
        /// POST with no body; the event ID and quest ID are unescaped path segments, in that order.
        /// </summary>
        public void ReportEventQuestComplete(string guildEventId, string questId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }
            string url = GAME_SERVER_BASE_URL + GUILD_EVENT_COMPLETE_QUEST_URI + "/" + guildEventId + "/" + questId;
            ExecuteHTTPPost(url, resultCallback);
        }

        /// <summary>
        /// Same form as ReportEventQuestComplete, under the claimQuest path.
        /// </summary>
        public void ReportEventQuestClaim(string guildEventId, string questId, Action<TransactionResult> resultCallback)
        {
            if (!AssertAuthenticated()) { return; }
            string url = GAME_SERVER_BASE_URL + GUILD_EVENT_CLAIM_QUEST_URI + "/" + guildEventId + "/" + questId;
            ExecuteHTTPPost(url, resultCallback);
        }
    }
}
