/*
 * Holds one club newsfeed entry as a protobuf contract: an id, a timestamp, a type string and a
 * string-to-string parameter map. The typed newsfeed items pass an instance to the protected copy
 * constructor and then read their values from Params through the TryGet helpers.
 */
using System;
using System.Collections.Generic;
using TorneVik.Common.Enums;
using ProtoBuf;

namespace TorneVik.Common.Modules.ClubNewsfeed
{
    /// <summary>
    /// Base class for all newsfeed item types.
    /// It can contain string data if needed.
    /// User and role data is typically stored as strings for easy visualization.
    /// </summary>
    [ProtoContract]
    public class ClubNewsfeedItemDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }
        [ProtoMember(2)]
        public DateTime Timestamp { get; set; }
        [ProtoMember(3)]
        public string ItemType { get; set; }
        [ProtoMember(4)]
        public Dictionary<string, string> Params { get; set; }

        public ClubNewsfeedItemDto() { }		// Protobuf requires this...

        protected ClubNewsfeedItemDto(ClubNewsfeedItemDto dto)
        {
            this.Id = dto.Id;
            this.Timestamp = dto.Timestamp;
            this.ItemType = dto.ItemType;
            // The map is assigned by reference, not copied, so the typed item and its source share
            // one dictionary.
            this.Params = dto.Params;
        }

        protected int? TryGetIntParam(string key)
        {
            string strValue;
            int intValue;

            // Returns null both for a missing key and for a value such as "abc" or "3000000000"
            // that int.TryParse rejects; the typed items turn that null into 0.
            if (this.Params.TryGetValue(key, out strValue) && int.TryParse(strValue, out intValue))
            {
                return intValue;
            }
            return null;
        }

        protected string TryGetStringParam(string key)
        {
            string value;
            if (this.Params.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        protected ClubMembershipRoles? TryGetRoleParam(string key)
        {
            string value;
            if (this.Params.TryGetValue(key, out value))
            {
                try
                {
                    // Enum.Parse matches names case-sensitively and also accepts numeric strings
                    // such as "2"; a value it cannot parse throws, is caught below, and yields
                    // null.
                    return (ClubMembershipRoles)Enum.Parse(typeof(ClubMembershipRoles), value);
                }
                catch (Exception)
                {
                    // Couldn't find it - return null.
                }
            }
            return null;
        }
    }
}
