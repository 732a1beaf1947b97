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
        TurnOver
    }
}
