/*
 * Response bundling the runner and chest configuration lists in tags 1 and 2. Registered for
 * Response<> through ProtobufGenericType.
 */
using System.Collections.Generic;
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Idle
{
    [ProtoContract,
    ProtobufGenericType(typeof (Response<>))]
    public class IdleConfigResponse
    {
        [ProtoMember(1)]
        public IEnumerable<IdleRunnerConfigDto> Runners { get; set; }

        [ProtoMember(2)]
        public IEnumerable<IdleChestConfigDto> Chests { get; set; }
    }
}
