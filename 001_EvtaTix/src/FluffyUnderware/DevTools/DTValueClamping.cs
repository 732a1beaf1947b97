namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Clamping types
    /// </summary>
    public enum DTValueClamping
    {
        /// <summary>
        /// No clamping
        /// </summary>
        None,
        /// <summary>
        /// Clamped to a minimum
        /// </summary>
        Min,
        /// <summary>
        /// Clamped to a maximum
        /// </summary>
        Max,
        /// <summary>
        /// Clamped to a range
        /// </summary>
        Range
    }
        
}
