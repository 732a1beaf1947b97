/*
 * Protobuf contract for a banner entry with timing, display text, rewards and a raw Metadata
 * string. The first time GetMetadata is called with non-empty Metadata, it turns that string into
 * a dictionary through the IJsonSerializer from CommonServiceFactory. After that it returns the
 * same cached dictionary.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Banner entry using TorneVikEventCategory and LineItemAdjustmentDto; its numbering matches
    /// MarqueeModel field for field.
    /// </summary>
    [ProtoContract]
    public class MarqueeDto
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
        public bool HideDuration { get; set; }

        [ProtoMember(6)]
        public int DurationSeconds { get; set; }

        [ProtoMember(7)]
        public string IconUrl { get; set; }

        [ProtoMember(8)]
        public string BannerBackground { get; set; }

        [ProtoMember(9)]
        public TorneVikEventCategory Category { get; set; }

        [ProtoMember(10)]
        public string Title { get; set; }

        [ProtoMember(11)]
        public string Subtitle { get; set; }

        [ProtoMember(12)]
        public string ButtonText { get; set; }

        [ProtoMember(13)]
        public string DeepLinkUrl { get; set; }

        [ProtoMember(14)]
        public List<LineItemAdjustmentDto> Rewards { get; set; }

        [ProtoMember(15)]
        public string Metadata { get; set; }

        [ProtoMember(16)]
        public string DlcKey { get; set; }

        [ProtoMember(17)]
        public int CountdownWarningSeconds { get; set; }

        /// <summary>
        /// Holds the parsed Metadata. Without a ProtoMember, protobuf skips it, so each
        /// deserialized instance parses afresh on its first GetMetadata call.
        /// </summary>
        private Dictionary<string, object> _metadata;
        public Dictionary<string, object> GetMetadata()
        {
            // The null check is the cache test. Once a dictionary is stored, a later change to
            // Metadata is not seen, and null or empty Metadata returns null.
            if (_metadata == null && !string.IsNullOrEmpty(Metadata))
            {
                _metadata = CommonServiceFactory.GetService<IJsonSerializer>().DeserializeMetadata(Metadata);
            }

            return _metadata;
        }
    }
}
