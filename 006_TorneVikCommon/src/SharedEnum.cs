/*
 * Declares two empty internal attribute classes without members.
 */
using System;

namespace TorneVik.Common
{
    internal class DataContract : System.Attribute { }

    internal class DataMember : System.Attribute { }
}
