using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum Platform
    {
        /// <summary>
        /// Values run implicitly 0 to 13, then jump to 16 and 17, leaving 14 and 15 unused.
        /// </summary>
        [ProtoEnum]
        Unknown,

        [ProtoEnum]
        iOS,

        [ProtoEnum]
        Android,

        [ProtoEnum]
        Blackberry,

        [ProtoEnum]
        WindowsPhone,

        [ProtoEnum]
        WindowsCE,

        [ProtoEnum]
        SymbianOS,

        [ProtoEnum]
        NokiaOS,

        [ProtoEnum]
        WebOS,

        [ProtoEnum]
        Meego,

        [ProtoEnum]
        Bada,

        [ProtoEnum]
        Windows,

        [ProtoEnum]
        Mac,

        [ProtoEnum]
        Other,

        /// <summary>
        /// Explicit 16 breaks the sequence, so Facebook after it is 17.
        /// </summary>
        [ProtoEnum]
        Linux = 16,
        
        [ProtoEnum]
        Facebook,

        /// <summary>
        /// Server is 100 and All 999999 to sit far from device values; All serves as an aggregate,
        /// not a device.
        /// </summary>
        [ProtoEnum]
        Server = 100,

        [ProtoEnum]
        All = 999999 //use for stats/track

    }
}
