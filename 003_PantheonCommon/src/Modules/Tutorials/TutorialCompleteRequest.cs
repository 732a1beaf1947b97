using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Tutorials
{
    /// <summary>
    /// TutorialComplete Request object containing tutorial id
    /// </summary>
    [ProtoContract]
    public class TutorialCompleteRequest : Request
    {
        /// <summary>
        /// Tag 1 carries the tutorial ids being marked complete and has to match what the server
        /// deserializes.
        /// </summary>
        [ProtoMember(1)]
        public List<string> TutorialsCompleted { get; set; }
    }
}
