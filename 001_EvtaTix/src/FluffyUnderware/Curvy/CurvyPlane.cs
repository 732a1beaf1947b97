namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// 3D plane
    /// </summary>
    /// <remarks>Used for SD2D raycasting</remarks>
    public enum CurvyPlane
    {
        /// <summary>
        /// XY is 0, so it is the default plane.
        /// </summary>
        XY,
        XZ, YZ
    }
}
