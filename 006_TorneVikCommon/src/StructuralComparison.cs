/*
 * Compares two values by content. AreEqual handles nulls, primitives, strings, dictionaries,
 * collections and IComparable values directly. For any other type it walks public instance fields
 * and non-indexed properties. Every member, element and dictionary value goes back through
 * AreEqual. The rule used is picked from the runtime type of the first argument.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Linq;

namespace TorneVik.Common
{
    public class StructuralComparison
    {
        public static bool AreEqual(object a, object b)
        {
            // Two nulls count as equal. Exactly one null, checked next, does not.
            if (a == b && a == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            Type aType = a.GetType();

            // Primitives, and strings just below, use value equality, so two separately boxed 5s
            // match even though they are different objects.
            if (aType.IsPrimitive)
            {
                return object.Equals(a, b);
            }

            if (a is string)
            {
                return object.Equals(a, b);
            }

            // Dictionaries are tested before collections because IDictionary also derives from
            // ICollection, and they need matching by key rather than by order.
            if (a is IDictionary)
            {
                return AreDictionariesEqual(a, b);
            }

            if (a is ICollection)
            {
                return AreCollectionsEqual(a, b);
            }

            // Types such as DateTime or decimal compare through CompareTo, where a result of zero
            // means equal.
            var comparable = a as IComparable;
            if (comparable != null)
            {
                return comparable.CompareTo(b) == 0;
            }

            return AreObjectsEqual(a, b);
        }

        private static bool AreObjectsEqual(
                                            object a,
                                            object b)
        {
            Type aType = a.GetType();
            Type bType = b.GetType();

            // Objects of different runtime types never match here, even when their members do.
            if (aType != bType)
            {
                return false;
            }

            // Compare all sub fields:

            const BindingFlags fieldFlags =
                BindingFlags.Public |
                BindingFlags.Instance;

            foreach (FieldInfo fieldInfo in aType.GetFields(fieldFlags))
            {
                object aValue = fieldInfo.GetValue(a);
                object bValue = fieldInfo.GetValue(b);

                if (!AreEqual(aValue, bValue))
                {
                    return false;
                }
            }

            // Compare all sub properties:

            const BindingFlags propertyFlags =
                BindingFlags.Instance |
                BindingFlags.Public;

            // Indexers are skipped because GetValue with a null index list cannot read them.
            foreach (PropertyInfo propertyInfo in aType.GetProperties(
                         propertyFlags).Where(
                            p => !p.GetIndexParameters().Any()))
            {
                object aValue = propertyInfo.GetValue(a, null);
                object bValue = propertyInfo.GetValue(b, null);

                if (!AreEqual(aValue, bValue))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool AreCollectionsEqual(
                                                object a,
                                                object b)
        {
            var listA = a as ICollection;
            var listB = b as ICollection;

            if (listA == null)
                return false;

            if (listB == null)
                return false;

            // Different counts settle the answer before any element is compared.
            if (listA.Count != listB.Count)
                return false;

            IEnumerator enumA = listA.GetEnumerator();
            IEnumerator enumB = listB.GetEnumerator();

            // Elements are paired in enumeration order, so [1, 2] and [2, 1] are unequal.
            while (enumA.MoveNext() && enumB.MoveNext())
            {
                if (!AreEqual(enumA.Current, enumB.Current))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool AreDictionariesEqual(
                                                 object a,
                                                 object b)
        {
            var listA = a as IDictionary;
            var listB = b as IDictionary;

            if (listA == null)
                return false;

            if (listB == null)
                return false;

            if (listA.Keys.Count != listB.Keys.Count)
                return false;

            // Each key of a is looked up in b, and the two values are compared recursively.
            foreach (object aKey in listA.Keys)
            {
                object aElement = listA[aKey];
                object bElement = listB[aKey];

                if (!AreEqual(aElement, bElement))
                {
                    return false;
                }
            }

            // Equal key counts plus matching values for every key of a mean the dictionaries are
            // equal.
            return true;
        }
    }
}
