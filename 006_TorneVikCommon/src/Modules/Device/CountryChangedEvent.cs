namespace TorneVik.Common.Modules.Device
{
    /// <summary>
    /// Raised when a user's country changes.
    /// </summary>
    public class CountryChangedEvent : IDomainEvent
    {
        /// <summary>
        /// The event carries both codes, so handlers can compare the old country with the new one.
        /// </summary>
        public int UserId { get; set; }
        public string OldCountryCode { get; set; }
        public string NewCountryCode { get; set; }
        public bool OnlyClubUpdate { get; set; }
    }
}
