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
    /// unique and unchanged, or data written earlier will map to other types. The static
    /// constructor fills it.
    /// </summary>
    private static readonly Dictionary<Type,int> knownTypes;

    /// <summary>
    /// The key of a type of this model, or -1 for a type it does not know.
    /// </summary>
    protected override int GetKeyImpl(Type key)
    {
      int result;
      return knownTypes.TryGetValue(key, out result) ? result : -1;
    }

    /// <summary>
    /// Takes no arguments and does nothing itself.
    /// </summary>
    public Serializers()
    {
    }
  }
}
