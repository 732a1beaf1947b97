/*
 * Protobuf contract for a section's content: a list of integer event ids and a list of game
 * elements.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class SectionContentModel
    {
        [ProtoMember(1)]
        public List<int> EventIds { get; set; }

        [ProtoMember(2)]
        public List<GameElementModel> GameElements { get; set; }
    }
}
