using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Zero means no tutorial and is also what an unset field reads as.
    /// </summary>
    [ProtoContract]
    [JsonNumeric]
    public enum TutorialType
    {
        [ProtoEnum] None = 0,
        [ProtoEnum] Type1 = 1,
        [ProtoEnum] Type2 = 2,
        [ProtoEnum] Type3 = 3,
        [ProtoEnum] Type4 = 4,
    }
}
