/*
 * The first block numbers platforms implicitly from Unknown at 0, and the later block reuses those
 * numbers, so one value can carry up to three names. Comparison is by number, so two names on one
 * value are equal, and Enum.ToString on such a value may return any of them.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
    public enum Platform
    {
        /// <summary>
        /// Unknown is 0, the value of an unset field.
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

        /// <summary>
        /// Other is 13 by implicit count from Unknown at 0.
        /// </summary>
        [ProtoEnum]
        Other,

        /// <summary>
        /// Linux jumps to 16, so 14 and 15 name no member.
        /// </summary>
        [ProtoEnum]
        Linux = 16,
        
        /// <summary>
        /// This member follows Linux implicitly, so it is 17, the same value as a later member in
        /// the second block.
        /// </summary>
        [ProtoEnum]
        Facebook,

        /// <summary>
        /// Server is 100, a value that a later member in the second block also holds.
        /// </summary>
        [ProtoEnum]
        Server = 100,

        /// <summary>
        /// Dev and PlatformError also hold 999999, so all three compare equal.
        /// </summary>
        [ProtoEnum]
        All = 999999, //use for stats/track

        /// <summary>
        /// Members the protobuf model (002) writes. Each has the number the model writes for it,
        /// or the next free number where a member that the same writer maps otherwise holds it.
        /// </summary>
        [ProtoEnum]
        PluginWeb1 = 0,

        /// <summary>
        /// IOS differs from iOS only in letter case and holds the same value, 1. Enum.Parse without
        /// ignoreCase tells the two spellings apart, but both yield 1.
        /// </summary>
        [ProtoEnum]
        IOS = 1,

        [ProtoEnum]
        PluginWeb20 = 1,

        [ProtoEnum]
        Blackberry1 = 2,

        [ProtoEnum]
        BlackberryPlay4Real = 3,

        [ProtoEnum]
        Web = 3,

        [ProtoEnum]
        Ios1 = 4,

        [ProtoEnum]
        AndroidMarket1 = 5,

        [ProtoEnum]
        AndroidKindle1 = 6,

        [ProtoEnum]
        AndroidBlackberry1 = 7,

        [ProtoEnum]
        Xbox = 7,

        [ProtoEnum]
        AndroidSamsung1 = 8,

        [ProtoEnum]
        XboxOne = 8,

        [ProtoEnum]
        AndroidSlacker = 9,

        [ProtoEnum]
        PS3 = 9,

        [ProtoEnum]
        PS4 = 10,

        [ProtoEnum]
        PluginWeb21 = 10,

        [ProtoEnum]
        BlackberryAnywhereCross1 = 12,

        [ProtoEnum]
        UnityOSX = 12,

        [ProtoEnum]
        BlackberryAnywhereLightweight1 = 13,

        [ProtoEnum]
        UnityWebPlayer = 13,

        [ProtoEnum]
        BbmWebCanvas1 = 16,

        [ProtoEnum]
        PSVita = 16,

        [ProtoEnum]
        Blackberry22 = 17,

        [ProtoEnum]
        Unity = 100,

        [ProtoEnum]
        AndroidMarket2 = 101,

        [ProtoEnum]
        UnityWindows = 102,

        [ProtoEnum]
        UnityWindowsMetro = 103,

        /// <summary>
        /// Dev equals All, so a check for Dev also matches All.
        /// </summary>
        [ProtoEnum]
        Dev = 999999,

        /// <summary>
        /// PlatformError is also 999999 and compares equal to All and Dev.
        /// </summary>
        [ProtoEnum]
        PlatformError = 999999

    }
}
