using System;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// Encapsulates information about a commodity sale that has a set time limit.
    /// </summary>
    [ProtoContract]
    public class TimeLimitedSaleModel
    {
        #region Properties

        /// <summary>
        /// UTC start time for this sale
        /// </summary>
        [ProtoMember(1)]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// How long, in seconds, the sale lasts
        /// </summary>
        [ProtoMember(2)]
        public int DurationSeconds { get; set; }

        /// <summary>
        /// One-line string containing text about this sale (e.g. "2 for 1 sale - hurry; it ends soon!")
        /// </summary>
        [ProtoMember(3)]
        public string SaleMessage { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for proto serialization
        /// </summary>
        public TimeLimitedSaleModel()
        {
        }

        /// <summary>
        /// Construct from UserSaleAssignment instance.
        /// </summary>
        /// <param name="userSaleAssignment">The instance to use when constructing this new instance</param>
        public TimeLimitedSaleModel(UserSaleAssignment userSaleAssignment)
        {
            // The source start time is documented as local while this model documents UTC, so the
            // value is copied as it stands without any conversion.
            StartTime = userSaleAssignment.StartTime;
            // The sale ends at StartTime plus DurationSeconds; for example, 3600 means one hour
            // after the start.
            DurationSeconds = userSaleAssignment.DurationSeconds;
            // The caller must pass a non-null assignment, because its members are read here
            // without a null check.
            SaleMessage = userSaleAssignment.SaleMessage;
        }

        #endregion
    }
}
