using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TorneVik.Common
{
    /// <summary>
    /// Extension methods the common types and their callers use.
    /// </summary>
    public static class CommonExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }

        /// <summary>
        /// The SHA-1 hash of the UTF-8 text, as lower-case hex.
        /// </summary>
        public static string Sha1(this string value)
        {
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(value));
                var result = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    result.Append(b.ToString("x2"));
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// The value under key converted to T, or T's default when the key is missing or null.
        /// </summary>
        public static T Get<T>(this IDictionary<string, object> dictionary, string key)
        {
            object value;
            if (!dictionary.TryGetValue(key, out value) || value == null)
            {
                return default(T);
            }
            return (T)TypeUtility.ChangeType(value, typeof(T));
        }

        public static void Set<T>(this IDictionary<string, object> dictionary, string key, T value)
        {
            dictionary[key] = value;
        }
    }
}
