using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum Condition
    {
        /// <summary>
        /// Implicit values 0 to 3 without ProtoEnum markers; order fixes the serialized numbers.
        /// </summary>
        GameOver,
        GameComplete,
        Win,
        TurnOver,

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        ALL_ROUNDS = 0,
        BLACK_AND_WHITE = 1,
        COLOR = 2,
        YOU_WIN = 3
    }
}
