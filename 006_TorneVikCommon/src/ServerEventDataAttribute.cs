/*
 * Class-level attribute that only stores an event name string.
 */
using System;

namespace TorneVik.Common
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServerEventDataAttribute : Attribute
    {
        public string EventName { get; set; }
    }
}
