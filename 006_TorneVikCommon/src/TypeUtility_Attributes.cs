/*
 * Three class attributes. Two record a Type for protobuf generic wrappers or surrogates. The third
 * is a marker whose static IsJsonConvertable caches, per type, whether the marker is present.
 */
using System;
using System.Linq;
using ProtoBuf;

namespace TorneVik.Common
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ProtobufGenericTypeAttribute : Attribute
    {
        public Type GenericBaseType { get; set; }
        public ProtobufGenericTypeAttribute (Type type)
        {
            GenericBaseType = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ProtobufSurrogateAttribute : Attribute
    {
        public Type SurrogateType { get; set; }

        public ProtobufSurrogateAttribute (Type type)
        {
            SurrogateType = type;
        }

    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TypeUtilityJsonConvertableAttribute : Attribute
    {
        public static bool IsJsonConvertable (Type type)
        {
            bool value;
            // Readers check the cache without locking. A miss takes the lock and checks again, so
            // only one thread computes and publishes each entry.
            if (_isJsonConvertable.TryGetValue(type, out value))
            {
                return value;
            }

            lock (typeof(TypeUtilityJsonConvertableAttribute))
            {
                if (_isJsonConvertable.TryGetValue(type, out value))
                {
                    return value;
                }

                value = Attribute.GetCustomAttributes(type, typeof(TypeUtilityJsonConvertableAttribute)).Any();
                // Copy-on-write: a new dictionary replaces the field, so lock-free readers never
                // see one being modified.
                _isJsonConvertable = new System.Collections.Generic.Dictionary<System.Type, bool>(_isJsonConvertable)
                {
                    {type, value}
                };

                return value;
            }

        }

        /// <summary>
        /// Volatile so readers pick up the newest published dictionary.
        /// </summary>
        private static volatile System.Collections.Generic.Dictionary<System.Type, bool> _isJsonConvertable = new System.Collections.Generic.Dictionary<System.Type, bool>();
    }
}
