/*
 * Per-listing purchase counter keyed by listing name, persisted through its single protobuf
 * member.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Client.Purchasing
{
    [ProtoContract]
    public class PurchaseState
    {
        public PurchaseState()
        {
            StoreListingsPurchasedCounts = new Dictionary<string, int>();
        }

        [ProtoMember(1)]
        public Dictionary<string, int> StoreListingsPurchasedCounts { get; set; }

        /// <summary>
        /// Null names are ignored; a name seen for the first time starts from 0, so its count
        /// becomes 1.
        /// </summary>
        public void IncrementListingPurchased(string name)
        {
            if (name != null)
            {
                int numPurchased;
                StoreListingsPurchasedCounts.TryGetValue(name, out numPurchased);
                StoreListingsPurchasedCounts[name] = numPurchased + 1;
            }
        }

        /// <summary>
        /// An unknown name yields 0, because TryGetValue leaves the default value.
        /// </summary>
        public int GetNumPurchased(string name)
        {
            int numPurchased;
            StoreListingsPurchasedCounts.TryGetValue(name, out numPurchased);
            return numPurchased;
        }
    }
}
