/*
 * Protobuf contract for an event entry using EventCategory and RewardModel rewards, with the same
 * lazily parsed Metadata as EventDto. Field numbers match EventDto through 16. ShowInSuggestedCell
 * takes 17 here, so HideFromEventLobby, DlcKey, CountdownWarningSeconds and ClientEffect sit one
 * number higher (18 to 21 here versus 17 to 20 in EventDto). Bytes written from one type therefore
 * won't map those fields into the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class EventModel
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public int Order { get; set; }

        [ProtoMember(3)]
        public DateTime StartTime { get; set; }

        [ProtoMember(4)]
        public DateTime EndTime { get; set; }

        [ProtoMember(5)]
        public string IconUrl { get; set; }

        [ProtoMember(6)]
        public EventCategory Category { get; set; }

        [ProtoMember(7)]
        public string Title { get; set; }

        [ProtoMember(8)]
        public string Subtitle { get; set; }

        [ProtoMember(9)]
        public string ButtonText { get; set; }

        [ProtoMember(10)]
        public string DeepLinkUrl { get; set; }

        [ProtoMember(11)]
        public string DetailsPageDescription { get; set; }

        [ProtoMember(12)]
        public string DetailsPageButtonText { get; set; }

        [ProtoMember(13)]
        public string DetailsPageButtonDeepLinkUrl { get; set; }

        [ProtoMember(14)]
        public string DetailsPageImageUrl { get; set; }

        [ProtoMember(15)]
        public List<RewardModel> Rewards { get; set; }

        [ProtoMember(16)]
        public string Metadata { get; set; }
        
        /// <summary>
        /// Field numbers are each member's identity on the wire, so inserting or renumbering a
        /// member changes how already-written messages are read.
        /// </summary>
        [ProtoMember(17)]
        public bool ShowInSuggestedCell { get; set; }
        
        [ProtoMember(18)]
        public bool HideFromEventLobby { get; set; }
        
        [ProtoMember(19)]
        public string DlcKey { get; set; }

        [ProtoMember(20)]
        public int CountdownWarningSeconds { get; set; }

        [ProtoMember(21)]
        public ClientEffect ClientEffect { get; set; }

        private Dictionary<string, object> _metadata;

        public Dictionary<string, object> GetMetadata()
        {
            // Caches the first parsed dictionary. Null or empty Metadata returns null without
            // calling the serializer, and a null result from the serializer is retried on the next
            // call.
            if (_metadata == null && !string.IsNullOrEmpty(Metadata))
            {
                _metadata = CommonServiceFactory.GetService<IJsonSerializer>().DeserializeMetadata(Metadata);
            }

            return _metadata;
        }
    }
}
