/*
 * Holds a club's image list as a protobuf contract; the constructor creates an empty list so
 * Images is not null on a new instance.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common.Modules.Clubs
{
    [ProtoContract]
    public class ClubInventoryDto
    {
        [ProtoMember(1)]
        public List<string> Images { get; set; }

        public ClubInventoryDto()
        {
            this.Images = new List<string>();
        }
    }
}
