/*
 * Internal to its assembly. TryDeserialize reports success as a bool instead of throwing.
 */
using System;

namespace TorneVik.Common
{
    internal interface ITypeUtilityConvertible
    {
        bool TryDeserialize(Object source);
    }
}
