using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Encapsulates information about an assignment to a user for a product store listing variant sale from reporting-subsystem/sales-assignments
    /// </summary>
    [ProtoContract]
    public class UserSaleAssignment 
    {
        #region Properties

        /// <summary>
        /// Gets or sets the variant ID
        /// </summary>
        [ProtoMember(1)]
        public int VariantId { get; set; }

        /// <summary>
        /// Gets or sets the local time this sale started for this user
        /// </summary>
        [ProtoMember(2)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets how long this sale lasts, in seconds
        /// </summary>
        [ProtoMember(3)]
        public int DurationSeconds { get; set; }

        /// <summary>
        /// Gets or sets a string containing information for this sale (e.g. "Buy 2 get 1 free - hurry!")
        /// </summary>
        [ProtoMember(4)]
        public string SaleMessage { get; set; }

        #endregion
    }
}
