/*
 * Response contract holding string settings keyed by name, plus HelpShift user metadata. The
 * constructor's empty dictionary keeps Settings non-null when no entries arrive on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class SettingGetResponse
    {
        public SettingGetResponse()
        {
            Settings = new Dictionary<string, string>();
        }

        [ProtoMember(1)]
        public Dictionary<string, string> Settings { get; set; }

        [ProtoMember(2)]
        public HelpShiftUserMetadata HelpShiftMetadata { get; set; }
    }
}
