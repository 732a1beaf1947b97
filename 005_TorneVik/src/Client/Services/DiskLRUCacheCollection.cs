using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The entries of a least-recently-used disk cache, by key, as the protobuf model stores them.
/// </summary>
[ProtoContract]
public class DiskLRUCacheCollection
{
    [ProtoMember(1)]
    public Dictionary<string, DiskLRUCacheEntry> Entries { get; set; }
}
