using UnityEngine;
using FluffyUnderware.DevTools;


namespace FluffyUnderware.Curvy
{
    public enum CurvyOrientation
    {
        /// <summary>
        /// None is 0, so it is the default for an unset field.
        /// </summary>
        None,
        Dynamic,
        /// <summary>
        /// Static takes the implicit value 2 in declared order.
        /// </summary>
        Static,
    }

    /// <summary>
    /// Orientation swirl mode
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// Disabled
        /// </summary>
        None,
        /// <summary>
        /// Per Segment (the entire segment swrils)
        /// </summary>
        Segment,
        /// <summary>
        /// Per Anchor Group. Swirling is done between two handles relatively (handling to the right becomes 0 degrees, to the left becomes 180)
        /// </summary>
        AnchorGroup,
        /// <summary>
        /// Per Anchor Group. Swirling is done between two handles absolute (handling to the right is clockwise, to the left is counter clockwise)
        /// </summary>
        AnchorGroupAbs
    }

}
