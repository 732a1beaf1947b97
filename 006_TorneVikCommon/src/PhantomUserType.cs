/*
 * The first member is 1, so SMS is 2 and Email is 3; 0 names no member.
 */
using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract(EnumPassthru = true)]
    public enum PhantomUserType
    {

        [ProtoEnum]
        Facebook = 1,

        [ProtoEnum]
        SMS,

        [ProtoEnum]
        Email
    }
}
