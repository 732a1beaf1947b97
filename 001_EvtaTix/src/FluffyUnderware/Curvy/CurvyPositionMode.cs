namespace FluffyUnderware.Curvy
{
    public enum CurvyPositionMode
    {
        /// <summary>
        /// Relative is 0, so it is the default mode.
        /// </summary>
        Relative,    // in 0-1 length of total spline
        WorldUnits   //in unity units (after length)
    }
}
