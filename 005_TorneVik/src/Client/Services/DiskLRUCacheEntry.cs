using System;
using ProtoBuf;

/// <summary>
/// One file of a least-recently-used disk cache: its name, when it was last read, and its size.
/// </summary>
[ProtoContract]
public class DiskLRUCacheEntry
{
    [ProtoMember(1)]
    public string Filename { get; set; }

    [ProtoMember(2)]
    public DateTime LastAccessed { get; set; }

    [ProtoMember(3)]
    public ulong Size { get; set; }
}
