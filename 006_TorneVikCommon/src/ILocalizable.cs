/*
 * T is covariant, and the locale defaults to null when a caller omits it.
 */
using System;

namespace TorneVik.Common
{
    public interface ILocalizable<out T>
    {
        T CopyForLocalization(String locale = null);
    }
}
