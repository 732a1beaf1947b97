using System;
using System.Collections.Generic;

namespace EvtaTix.TransactionServer
{
    /// <summary>
    /// Object descrbing the data returned by the server when asking for a Guild Event
    /// </summary>
    public class GuildEvent
    {
        public string EventId;
        public string GuildId;
        /// <summary>
        /// RegionId is a string here and is parsed as an integer when the client-side event is
        /// built.
        /// </summary>
        public string RegionId;
        public long StartTimeMillis;
        public long EndTimeMillis;
        /// <summary>
        /// This field is private, so it is not used by code outside this class.
        /// </summary>
        private bool IsGuildEnrolled;

        #region quests inventory data
        /// <summary>
        /// Either array may be missing from the response and then stays null.
        /// </summary>
        public EventQuest[] UserQuests;
        public EventQuest[] GuildQuests;

        public class EventQuest
        {
            public string Id;
            public string Description;
            public Requirement Requirements;
            public class Requirement
            {
                /// <summary>
                /// Inventory maps an item id to the amount the quest requires.
                /// </summary>
                public Dictionary<string, int> Inventory;
            } 
        }

        #endregion
    }
}
