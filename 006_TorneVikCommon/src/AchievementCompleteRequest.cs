/*
 * Request carrying the list of achievement ids the client asks to complete, under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace TorneVik.Common
{
    [ProtoContract]
    public class AchievementCompleteRequest : Request
    {
        [ProtoMember(1)]
        public List<int> Ids { get; set; }
    }
}
