using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum ReferenceAction
    {
        /// <summary>
        /// Explicit values 0 to 6 keep stored references stable regardless of member order.
        /// </summary>
        [ProtoEnum]
        TurnBonusRoll = 0,

        [ProtoEnum]
        Rewind = 1,

        [ProtoEnum]
        ResetExpiration = 2,

        [ProtoEnum]
        PayAhead = 3,

        [ProtoEnum]
        Resurrection = 4,

        [ProtoEnum]
        DoOver = 5,

        [ProtoEnum]
        ExtraCredit = 6,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        ItemRedeemed = 0,

        [ProtoEnum]
        TitanBoard = 0,

        [ProtoEnum]
        Gift = 1,

        [ProtoEnum]
        TitanBoardList = 1,

        [ProtoEnum]
        Purchase = 2,

        [ProtoEnum]
        TitanPvpGame = 2,

        [ProtoEnum]
        Reward = 3,

        [ProtoEnum]
        TitanPvpGameList = 3,

        [ProtoEnum]
        FreeCoins = 4,

        [ProtoEnum]
        TitanPvpSimpleChallenge = 4,

        [ProtoEnum]
        Recharge = 5,

        [ProtoEnum]
        TitanSwitchGameType = 5,

        [ProtoEnum]
        Borrow = 6,

        [ProtoEnum]
        TitanBwg = 6
    }
}
