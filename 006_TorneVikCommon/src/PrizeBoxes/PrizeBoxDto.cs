/*
 * Protobuf shapes for prize boxes. PrizeBoxDto describes one box and whether it was claimed.
 * CopyFrom overwrites an existing instance in place. PrizeBoxesResponse wraps a list of them. The
 * extra generic-type attribute on PrizeBoxDto also names the Response<List<PrizeBoxDto>> form.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;


namespace TorneVik.Common.PrizeBoxes
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    [ProtobufGenericType(typeof(Response<List<PrizeBoxDto>>))]
    public class PrizeBoxDto
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string PrizeBoxTypeId { get; set; }

        [ProtoMember(3)]
        public DateTime Date { get; set; }

        [ProtoMember(4)]
        public bool Claimed { get; set; }

        [ProtoMember(5)]
        public List<PrizeBoxContentDto> Contents { get; set; }

        /// <summary>
        /// Copies the five serialized fields by assignment. Contents then points to the same list
        /// as other's, so later changes to that list show through both objects. A null argument
        /// throws NullReferenceException on the first line.
        /// </summary>
        public void CopyFrom(PrizeBoxDto other)
        {
            Id = other.Id;
            PrizeBoxTypeId = other.PrizeBoxTypeId;
            Date = other.Date;
            Claimed = other.Claimed;
            Contents = other.Contents;
        }
    }

    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class PrizeBoxesResponse
    {
        [ProtoMember(1)]
        public List<PrizeBoxDto> PrizeBoxes { get; set; }
    }
}
