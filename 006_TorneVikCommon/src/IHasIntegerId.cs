/*
 * Marked Obsolete without the error flag, so using it only raises a compile warning.
 */
using System;

namespace TorneVik.Common
{
    [Obsolete("Don't use this its going away")]
    public interface IHasIntegerId
    {
        int Id { get; }
    }
}
