/*
 * Protobuf contract for an event entry whose category is a TorneVikEventCategory and whose rewards
 * are LineItemAdjustmentDto items. Alongside its display fields it carries a raw Metadata string.
 * GetMetadata parses that string on demand through the IJsonSerializer from CommonServiceFactory
 * and keeps the result in a private cache.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class EventDto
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
        public TorneVikEventCategory Category { get; set; }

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
        public List<LineItemAdjustmentDto> Rewards { get; set; }

        [ProtoMember(16)]
        public string Metadata { get; set; }
        
        [ProtoMember(17)]
        public bool HideFromEventLobby { get; set; }
        
        [ProtoMember(18)]
        public string DlcKey { get; set; }

        [ProtoMember(19)]
        public int CountdownWarningSeconds { get; set; }

        [ProtoMember(20)]
        public ClientEffect ClientEffect { get; set; }

        /// <summary>
        /// This field has no ProtoMember, so the parsed dictionary never goes over the wire and is
        /// null on every deserialized instance.
        /// </summary>
        private Dictionary<string, object> _metadata;

        public Dictionary<string, object> GetMetadata()
        {
            // Parsing happens once. After a non-null result is cached, later calls return it even
            // if Metadata has changed, so set Metadata before the first call. Null or empty
            // Metadata skips parsing and yields null.
            if (_metadata == null && !string.IsNullOrEmpty(Metadata))
            {
                _metadata = CommonServiceFactory.GetService<IJsonSerializer>().DeserializeMetadata(Metadata);
            }

            return _metadata;
        }
    }
}
