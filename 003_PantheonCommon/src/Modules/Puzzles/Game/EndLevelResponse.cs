using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Puzzles.Game
{
    /// <summary>
    /// Response containing fields necessary for ending a level.
    /// </summary>
    [ProtoContract,
    ProtobufGenericType(typeof (Response<>))]
    public class EndLevelResponse
    {
        /// <summary>
        /// Progress and inventory are returned together so the client can update both from one
        /// response.
        /// </summary>
        [ProtoMember(1)]
        public PuzzleProgressDto Puzzle { get; set; }

        [ProtoMember(2)]
        public InventoryResponse Inventory { get; set; }
    }
}
