namespace Pantheon.Client
{
  using ProtoBuf;
  using ProtoBuf.Meta;
  using System;
  using System.Collections.Generic;
  using Pantheon.Common;
  using Pantheon.Client;

   public sealed partial class Serializers : TypeModel
   {
    /// <summary>
    /// Maps each message type to the fixed integer key the serializer dispatches on; keys must stay
    /// unique and unchanged, or data written earlier will map to other types.
    /// </summary>
    private static readonly Dictionary<Type,int> knownTypes = new Dictionary<Type,int>
    {
      { typeof(global::Pantheon.Collections.IGImmutableSortedList<long,global::Pantheon.Catalog.PurchasableItem,global::Catalog.PurchasableComparer>), 5593 },
      { typeof(global::Pantheon.Bounty.BountyMessage), 2153 },
      { typeof(global::Pantheon.Bounty.DealExpirationState), 2155 },
      { typeof(global::Pantheon.Bounty.LeagueConfig), 2157 }
    };

    /// <summary>
    /// Takes no arguments and does nothing itself.
    /// </summary>
    public Serializers()
    {
    }
  }
}
