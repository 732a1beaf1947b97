/*
 * Exposes a System.Random instance rather than wrapping its methods.
 */
using System;

namespace TorneVik.Common
{
    public interface IRandom
    {
        Random Random { get; }
    }
}
