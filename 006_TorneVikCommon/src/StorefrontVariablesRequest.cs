/*
 * A request that carries storefront variables as a map from string keys to string values.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class StorefrontVariablesRequest : Request
    {
        [ProtoMember(1)]
        public Dictionary<string, string> StorefrontVariableValues { get; set; }
    }
}
