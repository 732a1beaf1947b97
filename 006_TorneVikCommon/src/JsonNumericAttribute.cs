using System;

namespace TorneVik.Common
{
    /// <summary>
    /// Serializes an enum as a number, and deserializes it as a number.  This allows serialized Java enums to be deserialized by .NET,
    /// as well as serialization by Java and .NET to be consistent.
    /// </summary>
    /*

        Usage:

        [JsonNumeric]
        public enum SomeEnum
        {
            One,
            Two,
            Three
        }

     */

    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public class JsonNumericAttribute : Attribute
    {
    }
}
