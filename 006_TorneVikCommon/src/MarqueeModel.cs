/*
 * Protobuf banner contract using EventCategory and RewardModel, numbered 1 to 17 like MarqueeDto.
 * GetMetadata parses Metadata lazily through the IJsonSerializer service and caches the result per
 * instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class MarqueeModel
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public int Order { get; set; }

        [ProtoMember(3)]
        public DateTime StartTime { get; set; }

        [ProtoMember(4)]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// HideDuration and DurationSeconds are independent fields. Nothing in this type ties them
        /// together or checks them against StartTime and EndTime.
        /// </summary>
        [ProtoMember(5)]
        public bool HideDuration { get; set; }

        [ProtoMember(6)]
        public int DurationSeconds { get; set; }

        [ProtoMember(7)]
        public string IconUrl { get; set; }

        [ProtoMember(8)]
        public string BannerBackground { get; set; }

        [ProtoMember(9)]
        public EventCategory Category { get; set; }

        [ProtoMember(10)]
        public string Title { get; set; }

        [ProtoMember(11)]
        public string Subtitle { get; set; }

        [ProtoMember(12)]
        public string ButtonText { get; set; }

        [ProtoMember(13)]
        public string DeepLinkUrl { get; set; }

        [ProtoMember(14)]
        public List<RewardModel> Rewards { get; set; }

        [ProtoMember(15)]
        public string Metadata { get; set; }

        [ProtoMember(16)]
        public string DlcKey { get; set; }

        [ProtoMember(17)]
        public int CountdownWarningSeconds { get; set; }

        private Dictionary<string, object> _metadata;
        public Dictionary<string, object> GetMetadata()
        {
            // Parses on the first call with non-empty Metadata and stores the result. It parses
            // again only while the stored value is null, as when the serializer returned null.
            if (_metadata == null && !string.IsNullOrEmpty(Metadata))
            {
                _metadata = CommonServiceFactory.GetService<IJsonSerializer>().DeserializeMetadata(Metadata);
            }

            return _metadata;
        }
    }
}
