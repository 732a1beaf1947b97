/*
 * Response payload listing completed tutorials as strings, the same shape as the list
 * TutorialCompleteRequest sends.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Tutorials
{
    /// <summary>
    /// Dto for TutorialCompleteResponse
    /// </summary>
    [ProtoContract,
    ProtobufGenericType(typeof(Response<>))]
    public class TutorialCompleteDto
    {
        [ProtoMember(1)]
        public List<string> TutorialsCompleted { get; set; }
    }
}
