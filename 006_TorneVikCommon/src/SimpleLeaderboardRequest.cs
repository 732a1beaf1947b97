namespace TorneVik.Common
{
    /// <summary>
    /// Paging request; nullable members distinguish unset from zero, and a null member is simply
    /// not written to the stream.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class SimpleLeaderboardRequest
    {
        /// <summary>
        /// Gets or sets the user unique id to fetch results around.
        /// </summary>
        /// <value>The user unique id.</value>
        [ProtoBuf.ProtoMember(1)]
        public int? AroundUser { get; set; }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The start.</value>
        [ProtoBuf.ProtoMember(2)]
        public long? Start { get; set; }

        /// <summary>
        /// Gets or sets the page size.
        /// </summary>
        /// <value>The page size.</value>
        [ProtoBuf.ProtoMember(3)]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or sets whether player information is included.
        /// </summary>
        /// <value>Whether player information is included.</value>
        [ProtoBuf.ProtoMember(4)]
        public bool IncludePlayers { get; set; }

        // Include a blob of data
        [ProtoBuf.ProtoMember(5)]
        public bool IncludeData { get; set; }
    }
}
