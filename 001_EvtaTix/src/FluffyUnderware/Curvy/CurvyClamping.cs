namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// How TFs should be clamped
    /// </summary>
    public enum CurvyClamping
    {
        /// <summary>
        /// Clamp is 0, so it is the default for an unset field.
        /// </summary>
        Clamp,
        Loop,
        PingPong
    }

}
