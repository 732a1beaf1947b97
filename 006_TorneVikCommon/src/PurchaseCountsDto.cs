using System.Collections.Generic;
using ProtoBuf;

namespace TorneVik.Common
{
    /// <summary>
    /// How often the user bought each store listing, by listing name.
    /// </summary>
    [ProtoContract]
    public class PurchaseCountsDto
    {
        [ProtoMember(1)]
        public Dictionary<string, int> UserStoreListingPurchaseCounts { get; set; }
    }
}
