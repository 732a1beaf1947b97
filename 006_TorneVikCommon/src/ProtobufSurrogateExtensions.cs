using System.Collections.Generic;

namespace TorneVik.Common
{
    public static class ProtobufSurrogateExtensions
    {
        // Some Protobuf surrogates convert nested collections to collections of collections.
        // Protobuf tends to not handle collections of collections, so this converts them into
        // a dictionary instead so that Protobuf can serialize and deserialize them properly.

        public static Dictionary<int, List<T>> ToListDictionary<T>(this List<List<T>> list)
        {
            // A null or empty input returns null, not an empty dictionary.
            Dictionary<int, List<T>> dictionary = null;

            if (list.IsNullOrEmpty() == false)
            {
                dictionary = new Dictionary<int, List<T>>();

                for (int i = 0; i < list.Count; ++i)
                {
                    // Each key is the position of its list, so order survives the round trip.
                    dictionary[i] = list[i];
                }
            }

            return dictionary;
        }

        public static List<List<T>> ToNestedList<T>(this Dictionary<int, List<T>> dictionary)
        {
            List<List<T>> nestedList = null;

            // A null or empty input returns null. Keys must run 0..Count-1, or the array index
            // throws or leaves gaps.
            if (dictionary.IsNullOrEmpty() == false)
            {
                var nestedListArray = new List<T>[dictionary.Count];

                foreach (var keyValue in dictionary)
                {
                    nestedListArray[keyValue.Key] = keyValue.Value;
                }

                nestedList = new List<List<T>>(nestedListArray);
            }

            return nestedList;
        }
    }
}
