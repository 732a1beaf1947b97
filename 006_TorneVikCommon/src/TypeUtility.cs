/*
 * Reflection helpers for inspecting types and converting values between runtime types. The
 * interface and generic checks (HasInterface, IsOpenGeneric, GetGenericInterfaceArguments) feed
 * ChangeType, which runs a chain of conversion attempts and wraps any failure with the source
 * value, source type and target type. In order, the chain tries string output, identity, a
 * self-converting target interface, JSON for strings, enums, nullables, dictionaries, TimeSpan and
 * collections, and falls back to Convert.ChangeType. It recurses into ChangeType for nullable
 * inner values and for list items. The Is and TryGet helpers report whether an object is a generic
 * enumerable or collection and what its item type is.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#endregion

namespace TorneVik.Common
{
    public static class TypeUtility
    {
        /// <summary>
        /// Cached Type of ITypeUtilityConvertible, tested with IsAssignableFrom to spot targets
        /// that can build themselves from a value.
        /// </summary>
        private static readonly Type _typeUtilityConvertableInfo = typeof (ITypeUtilityConvertible);

        /// <summary>
        /// Returns T for Nullable&lt;T&gt;, for example int for int?. Any other type, including int
        /// itself, gives null.
        /// </summary>
        public static Type GetUnderlyingNullableType(Type instanceType)
        {
            if (instanceType.GetTypeInfo().IsGenericType && instanceType.GetGenericTypeDefinition() == typeof (Nullable<>))
            {
                return instanceType.GetTypeInfo().GetGenericArguments()[0];
            }
            return null;
        }

        // This can currently only find the first generic implementation of an interface
        public static Type[] GetGenericInterfaceArguments(Type instanceType, Type openGenericInterfaceType)
        {
            // GetInterfaces does not guarantee any order. For a type with several closed forms,
            // such as IEnumerable<int> and IEnumerable<string>, which one is found is therefore
            // unspecified. When none match, an empty array comes back.
            var genericInterface =
                instanceType.GetTypeInfo().GetInterfaces().FirstOrDefault(i =>
                                                    i.GetTypeInfo().IsGenericType &&
                                                    i.GetGenericTypeDefinition() == openGenericInterfaceType);
            if (genericInterface == null)
            {
                return new Type[0];
            }
            return genericInterface.GetGenericArguments();
        }

        /// <summary>
        /// Throws if interfaceType is not an interface. An open generic such as
        /// IDictionary&lt;,&gt; matches any closed form, so Dictionary&lt;string,int&gt; counts;
        /// any other interface needs an exact match. GetInterfaces excludes the type itself, so
        /// HasInterface(typeof(IEnumerable&lt;int&gt;), typeof(IEnumerable&lt;&gt;)) is false.
        /// </summary>
        public static bool HasInterface(Type instanceType, Type interfaceType)
        {
            if (!interfaceType.GetTypeInfo().IsInterface)
            {
                throw new InvalidOperationException(String.Concat(interfaceType, " is not an interface."));
            }
            if (interfaceType.GetTypeInfo().IsGenericTypeDefinition)
            {
                return instanceType.GetTypeInfo().GetInterfaces()
                    .Where(i => i.GetTypeInfo().IsGenericType)
                    .Select(i => i.GetGenericTypeDefinition())
                    .Any(i => i == interfaceType);
            }
            return instanceType.GetTypeInfo().GetInterfaces().Any(i => i == interfaceType);
        }

        /// <summary>
        /// Throws unless openGenericType is an open definition. It is true when instanceType is
        /// itself a closed form (int? against Nullable&lt;&gt;) or implements one (List&lt;int&gt;
        /// against IEnumerable&lt;&gt;).
        /// </summary>
        public static bool IsOpenGeneric(Type instanceType, Type openGenericType)
        {
            if (!openGenericType.GetTypeInfo().IsGenericTypeDefinition)
            {
                throw new InvalidOperationException(String.Concat(openGenericType, " must be an open generic type."));
            }
            if (instanceType.GetTypeInfo().IsGenericType && instanceType.GetGenericTypeDefinition() == openGenericType)
            {
                return true;
            }
            foreach (var interfaceType in instanceType.GetTypeInfo().GetInterfaces())
            {
                if (interfaceType.GetTypeInfo().IsGenericType && interfaceType.GetGenericTypeDefinition() == openGenericType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Public entry point. Any exception from the chain is rethrown with the value, its type
        /// name or "(null)", and the target type, with the cause kept as InnerException. Nested
        /// calls for list items or nullable values wrap again, so the messages nest.
        /// </summary>
        public static object ChangeType(object instance, Type targetType)
        {
            try
            {
                return ChangeTypeInternal(instance, targetType);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Failed to convert value '{0}' of type '{1}' to type '{2}'.", instance, instance == null ? "(null)" : instance.GetType().FullName, targetType.FullName), ex);
            }
        }

        /// <summary>
        /// Steps run in order and the first that applies wins. Any value becomes a string through
        /// ToString before other checks run, and a value that already has the target type is
        /// returned unchanged. Null input yields null for every target, including value types.
        /// </summary>
        private static object ChangeTypeInternal(object instance, Type targetType)
        {
            if (instance == null)
            {
                return null;
            }
            if (targetType == typeof (string))
            {
                return instance.ToString();
            }
            var typeInfo = targetType.GetTypeInfo();
            if (typeInfo.IsInstanceOfType(instance))
            {
                return instance;
            }

            // The target needs a parameterless constructor. If TryDeserialize returns false, the
            // chain moves on to the next step instead of failing.
            if (_typeUtilityConvertableInfo.IsAssignableFrom(targetType))
            {
                var utilityConvertable = (ITypeUtilityConvertible) Activator.CreateInstance(targetType);
                if (utilityConvertable.TryDeserialize(instance))
                {
                    return utilityConvertable;
                }
            }

            // check for json convertable
            var inputString = instance as string;
            // Only string input goes through the registered JSON serializer, and only when the
            // target passes the attribute check.
            if (inputString != null && TypeUtilityJsonConvertableAttribute.IsJsonConvertable(targetType))
            {
                return CommonServiceFactory.GetService<IJsonSerializer>().Deserialize(inputString, targetType);
            }
            // Enum.Parse is case-sensitive here and throws on unknown names. It also accepts
            // numeric strings such as "2".
            if (typeInfo.IsEnum && instance is string)
            {
                return Enum.Parse(targetType, (string)instance);
            }
            // For T?, an empty string becomes null, so "" to int? gives null. "5" recurses into
            // ChangeType with int and yields 5.
            if (IsOpenGeneric(targetType, typeof(Nullable<>)))
            {
                if (instance is string && String.IsNullOrEmpty((string)instance))
                {
                    return null;
                }
                return ChangeType(instance, typeInfo.GetGenericArguments()[0]);
            }
            // A dictionary source headed for a non-dictionary target is round-tripped through
            // JSON, for example a property bag into a typed object. Dictionary-to-dictionary
            // conversions skip this step.
            if (HasInterface(instance.GetType(), typeof(IDictionary<,>)) && !HasInterface(targetType, typeof(IDictionary<,>)))
            {
                var serializer = CommonServiceFactory.GetService<IJsonSerializer>();
                return serializer.Deserialize(serializer.SerializeToString(instance), targetType);
            }
            // TimeSpan.Parse follows the current culture's formats; for example "01:30:00" gives
            // 90 minutes.
            if (targetType == typeof (TimeSpan) && instance is string)
            {
                return (TimeSpan.Parse((instance as string)));
            }
            // Each source item is converted on its own with ChangeType into a new List<itemType>.
            // For example, string[] {"1","2"} to List<int> gives a list holding 1 and 2.
            if (HasInterface(targetType, typeof(IEnumerable<>)) && HasInterface(instance.GetType(), typeof(IEnumerable<>)))
            {
                var itemType = GetGenericInterfaceArguments(targetType, typeof (IEnumerable<>))[0];
                var resultList = (IList)Activator.CreateInstance(typeof (List<>).MakeGenericType(itemType));
                foreach (var sourceItem in ((IEnumerable) instance))
                {
                    resultList.Add(ChangeType(sourceItem, itemType));
                }
                return resultList;
            }

            if (targetType.IsGenericType && targetType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // Nullable<T> doesn't play nice with conversions unless we unpack it
                var sourceStr = instance as string;
                if (sourceStr != null && sourceStr.Trim().Length == 0)
                {
                    return null;
                }

                // convert the value type
                targetType = targetType.GetGenericArguments()[0];
            }

            // Final fallback: Convert.ChangeType handles IConvertible pairs such as "42" to int or
            // long to double, using the current culture. It throws InvalidCastException or
            // FormatException otherwise, and ChangeType wraps those.
            return Convert.ChangeType(instance, targetType);
        }

        /// <summary>
        /// Strings get String.Empty because string has no parameterless constructor. Every other
        /// type goes to Activator.CreateInstance, which gives 0 for int.
        /// </summary>
        public static object CreateInstance(Type instanceType)
        {
            if (instanceType == typeof (string))
            {
                return String.Empty;
            }
            return Activator.CreateInstance(instanceType);
        }

        /// <summary>
        /// Checks membership in the eleven built-in numeric types and their nullable forms. Char,
        /// Boolean, enums and BigInteger are not numeric here.
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            return type.In(
                    typeof (SByte),
                    typeof (Byte),
                    typeof (Int16),
                    typeof (UInt16),
                    typeof (Int32),
                    typeof (UInt32),
                    typeof (Int64),
                    typeof (UInt64),
                    typeof (Single),
                    typeof (Double),
                    typeof (Decimal),

                    typeof (SByte?),
                    typeof (Byte?),
                    typeof (Int16?),
                    typeof (UInt16?),
                    typeof (Int32?),
                    typeof (UInt32?),
                    typeof (Int64?),
                    typeof (UInt64?),
                    typeof (Single?),
                    typeof (Double?),
                    typeof (Decimal?)
                );
        }

        /// <summary>
        /// Uses the runtime type, so a boxed int? arrives as int and still matches. val must not be
        /// null.
        /// </summary>
        public static bool IsNumeric(object val)
        {
            return IsNumeric(val.GetType());
        }

        /// <summary>
        /// True for List&lt;T&gt;, arrays and string (which is IEnumerable&lt;char&gt;), and false
        /// for the non-generic ArrayList.
        /// </summary>
        public static bool IsEnumerable(object instance)
        {
            return TypeUtility.HasInterface(instance.GetType(), typeof(IEnumerable<>));
        }

        public static bool IsCollection(object instance)
        {
            return TypeUtility.HasInterface(instance.GetType(), typeof(ICollection<>));
        }

        /// <summary>
        /// On success, type holds the item type, for example int for List&lt;int&gt;. For a type
        /// with several IEnumerable&lt;T&gt; forms, it is whichever one
        /// GetGenericInterfaceArguments finds first.
        /// </summary>
        public static bool TryGetEnumerableItemType(object instance, out Type type)
        {
            if (!IsEnumerable(instance))
            {
                type = null;
                return false;
            }

            type = GetGenericInterfaceArguments(instance.GetType(), typeof (IEnumerable<>)).FirstOrDefault();
            return true;
        }

        /// <summary>
        /// Same pattern using ICollection&lt;T&gt;: arrays, List&lt;T&gt; and HashSet&lt;T&gt;
        /// qualify, but the result of a yield-based iterator method does not.
        /// </summary>
        public static bool TryGetCollectionItemType(object instance, out Type type)
        {
            if (!IsCollection(instance))
            {
                type = null;
                return false;
            }

            type = GetGenericInterfaceArguments(instance.GetType(), typeof(ICollection<>)).FirstOrDefault();
            return true;
        }
    }
}
