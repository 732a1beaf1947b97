/*
 * Client-side quest model that copies a server-side
 * EvtaTix.TransactionServer.GuildEvent.EventQuest. The constructor copies Id and Description and
 * builds a Requirement from the source's inventory; a null Requirements throws a
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;

public partial class GuildEvent
{
    public class EventQuest
    {
        public String Id;
        public String Description;
        public Requirement Requirements;

        public EventQuest(EvtaTix.TransactionServer.GuildEvent.EventQuest sourceQuest)
        {
            this.Id = sourceQuest.Id;
            this.Description = sourceQuest.Description;
            this.Requirements = new Requirement(sourceQuest.Requirements.Inventory);
        }

        public class Requirement
        {
            public Dictionary<string, int> Inventory;

            public Requirement(Dictionary<string, int> inventory)
            {
                // Builds a new dictionary, so later changes to the source inventory do not show
                // here; a null inventory throws an ArgumentNullException.
                this.Inventory = new Dictionary<string, int>(inventory);
            }
        }
    }
}
