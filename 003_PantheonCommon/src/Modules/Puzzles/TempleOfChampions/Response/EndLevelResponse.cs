/*
 * Temple of Champions counterpart of the puzzle EndLevelResponse, pairing a PuzzleProgressResponse
 * with the InventoryResponse after a level ends.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.TempleOfChampions.Response
{
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class EndLevelResponse
    {
        [ProtoMember(1)]
        public PuzzleProgressResponse Puzzle { get; set; }

        [ProtoMember(2)]
        public InventoryResponse Inventory { get; set; }
    }
}
